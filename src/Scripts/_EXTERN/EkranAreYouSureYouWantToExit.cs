/*
 * Runs a yes/no exit confirmation dialog driven by mouse raycasts. Pressing either button plays
 * its "Bounce2" animation and records which button was hit. On release, "Bounce3" plays, and the
 * button's action fires only if the ray still hits the same button. Yes may schedule
 * notifications, then deactivates the object and quits the application. No plays the dialog's
 * leaving animation in a coroutine, then deactivates it.
 */
using UnityEngine;
using System.Collections;

public class EkranAreYouSureYouWantToExit : MonoBehaviour {

	public Transform dugme_Yes, dugme_No;
	public GameObject KontrolerHealth;

	public EasyFontTextMesh[] tekstovi;


	/// <summary>
	/// Set on press and cleared on release, so the release bounce plays once per press.
	/// </summary>
	bool pustena_animacija_dugmeta;
	Transform transform_koji_se_animira;
	Transform temp_transform;

	/// <summary>
	/// True while the leaving animation runs, so Iskljuci_Dijalog does not restart it midway.
	/// </summary>
	bool traje_korutina;

	public bool zvuk_bool;
	public GameObject Kontroler_zvuka;

	void OnEnable()
	{
		Refreshuj_Tekstove();
	}


	void Proveri_Bonus()
	{
	}

	void Refreshuj_Tekstove()
	{
		for(int a = 0; a < tekstovi.Length; a++)
		{
			tekstovi[a].RefreshMeshEditor();
		}
	}



	void Update () 
	{

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
			RaycastHit hit; 
			if (Physics.Raycast(ray,out hit))
			{ 
				if(hit.transform == dugme_Yes)
				{
					temp_transform = dugme_Yes;
					KlikNaDoleDugmeAgree();
				}

				if(hit.transform == dugme_No)
				{
					temp_transform = dugme_No;
					KlikNaDoleDugmeNo();
				}
			}
		}

		if(Input.GetMouseButtonUp(0))
		{
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit; 
			if (Physics.Raycast(ray,out hit))
			{
				// Press and release must hit the same button, so sliding off a button before
				// releasing cancels it.
				if(hit.transform == temp_transform)
				{
					if(hit.transform == dugme_Yes)
					{
						if(zvuk_bool && EkranSettings.zvuk)
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}

						KlikNaDugmeAgree();
					}
					
					if(hit.transform == dugme_No)
					{
						if(zvuk_bool && EkranSettings.zvuk)
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}

						KlikNaDugmeNo();
					}
				}
			}
		}
	}

	void KlikNaDoleDugmeAgree()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Yes;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");

	}

	void KlikNaDoleDugmeNo()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_No;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}

	void KlikNaDugmeAgree()
	{
		if(Tutorial.kraj_tutoriala)
		{
			// Notifications are scheduled only after the tutorial has ended and the "notif"
			// preference equals 1.
			if(PlayerPrefs.GetInt("notif") == 1)
			{
				Notifikacije.notif.Zakazi_notifikacije();
			}
		}

		this.gameObject.SetActive(false);
		Application.Quit();
	}

	void KlikNaDugmeBack()
	{
		KlikNaDugmeNo();
	}

	void KlikNaDugmeNo()
	{
		// Stopping first restarts the leaving sequence from the beginning instead of running two
		// copies.
		StopCoroutine("KlikDugmeAgreeKorut");
		StartCoroutine("KlikDugmeAgreeKorut");
	}

	void Iskljuci_Dijalog()
	{
		if(!traje_korutina)
		{
			StopCoroutine("KlikDugmeAgreeKorut");
			StartCoroutine("KlikDugmeAgreeKorut");	
		}
	}

	IEnumerator KlikDugmeAgreeKorut()
	{
		traje_korutina = true;
		this.transform.animation["DijalogReachedLvlOdlazi"].time = 0;
		this.transform.animation.Play("DijalogReachedLvlOdlazi");
		// Waits the clip length plus 0.05 seconds before deactivating; a 0.5 second clip gives
		// 0.55 seconds.
		yield return new WaitForSeconds(this.transform.animation["DijalogReachedLvlOdlazi"].length + 0.05f);
		traje_korutina = false;
		this.gameObject.SetActive(false);
	}

	void Aktiviraj_Efekat()
	{
	}

}
