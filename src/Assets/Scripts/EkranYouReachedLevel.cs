/*
 * Shows a dialog with the player's level and closes it through one button. On enable it may send
 * Fanfare to Kontroler_zvuka, writes the PlayerPrefs value "lvl_igraca" into the first text mesh
 * and refreshes every mesh. Update raycasts from the main camera on each mouse press and each
 * release. A press on dugme_Agree stores it and plays Bounce2. A later release plays Bounce3, and
 * if that release hits dugme_Agree, the closing coroutine starts.
 */
using UnityEngine;
using System.Collections;

public class EkranYouReachedLevel : MonoBehaviour {
	
	public Transform dugme_Agree;
	public EasyFontTextMesh[] tekstovi;
	
	/// <summary>
	/// Set by a press on dugme_Agree so that the next release plays Bounce3 on
	/// transform_koji_se_animira.
	/// </summary>
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;
	
	private Transform temp_transform;

	public PoolBoy Efekat_za_dijalog_reached_lvl;

	public bool zvuk_bool = false;
	
	public GameObject Kontroler_zvuka;
	
	void OnEnable()
	{
		
		if(zvuk_bool)
		{
			if(EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Fanfare");
			}
		}
		
		Procitaj_Nivo();
		Refreshuj_Tekstove();
	}
	
	void Procitaj_Nivo()
	{
		// GetInt gives 0 when the key is missing, so the dialog then shows "0".
		int nivo_igraca = PlayerPrefs.GetInt("lvl_igraca");
		tekstovi[0].Text = nivo_igraca.ToString();
	}
	
	void Refreshuj_Tekstove()
	{
		for(int i=0; i< tekstovi.Length; i++)
		{
			tekstovi[i].RefreshMeshEditor();
		}
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				
				if(hit.transform == dugme_Agree)
				{
					temp_transform = dugme_Agree;
					KlikNaDoleDugmeAgree();
				}				
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			
			if(pustena_animacija_dugmeta)
			{
				// Bounce3 plays on any release after a press on the button, even one made away
				// from it.
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}

			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit))
			{
				
				// Needs temp_transform to still hold dugme_Agree from an earlier press, so a
				// release on the button alone does nothing.
				if((hit.transform == temp_transform)&&(hit.transform == dugme_Agree))
				{
					if(zvuk_bool)
					{
						if(EkranSettings.zvuk)
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}
					}
					KlikNaDugmeAgree();
				}
			}
		}
	}
	
	void KlikNaDoleDugmeAgree()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Agree;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	void KlikNaDugmeBack()
	{
		KlikNaDugmeAgree();
	}
	
	void KlikNaDugmeAgree()
	{
		// Stopping by name first keeps repeated clicks from running two closing sequences at once.
		StopCoroutine("KlikDugmeAgreeKorut");
		StartCoroutine("KlikDugmeAgreeKorut");
	}	
	IEnumerator KlikDugmeAgreeKorut()
	{
		transform.animation["DijalogReachedLvlOdlazi"].time = 0;
		transform.animation.Play("DijalogReachedLvlOdlazi");
		// Waits for the clip length plus 0.05 s before hiding the object, so a 0.5 s clip hides it
		// after 0.55 s.
		yield return new WaitForSeconds(transform.animation["DijalogReachedLvlOdlazi"].length+0.05f);
		gameObject.SetActive(false);
		
	}
	
	void Aktiviraj_Efekat()
	{
		// Passes the world position of the first child to Aktiviraj.
		Efekat_za_dijalog_reached_lvl.Aktiviraj(this.transform.GetChild(0).position);
	}
}
