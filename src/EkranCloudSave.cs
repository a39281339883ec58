/*
 * Shows a dialog that compares the saved local progress with the progress held in
 * GameControl.control, and lets the player keep one side. OnEnable fills the texts and preselects
 * a side by comparing XP. Update pairs each mouse press with its release: the press records the
 * button under the cursor, and the release acts only if it lands on that same button. Agree with
 * the right side selected clears PlayerPrefs, reloads through GameControl and writes back, while
 * No, or Agree with the left side selected, just closes. Every close restores the time scale saved
 * on enable.
 */
using UnityEngine;
using System.Collections;

public class EkranCloudSave : MonoBehaviour {

	
	public Transform dugme_Agree;
	public Transform dugme_No;

	/// <summary>
	/// Indices 6–10 show local values and 12–16 show cloud values, so the array needs at least 17
	/// entries.
	/// </summary>
	public EasyFontTextMesh[] tekstovi;		

	/// <summary>
	/// Set when Agree or No is pressed, so that the release plays Bounce3 on that same button and
	/// then clears the flag.
	/// </summary>
	bool pustena_animacija_dugmeta = false;
	Transform transform_koji_se_animira;
	Transform temp_transform;

	public GameObject Interfejs;
	public GameObject Kontroler_Health;

	public bool zvuk_bool;
	public GameObject Kontroler_zvuka;

	public GameObject Selektovano_Desno;
	public GameObject Deselektovano_Desno;
	public GameObject Selektovano_Levo;
	public GameObject Deselektovano_Levo;


	public Transform Dugme_Desno;
	public Transform Dugme_Levo;

	/// <summary>
	/// Holds Time.timeScale as it was when the dialog opened, so closing can put it back.
	/// </summary>
	float tajmskejl = 1f;
	bool selektovano_levo = true;

	void OnEnable(){

		tajmskejl = Time.timeScale;
		Popuni_tekstove();		
		Refreshuj_Tekstove();
	}

	void Popuni_tekstove(){

		GameControl.control.Load();

		// Missing keys fall back to 1000 coins, 100 diamonds and 10 revives, while level and XP
		// fall back to 0.
		tekstovi[6].Text = PlayerPrefs.GetInt("lvl_igraca").ToString();
		tekstovi[7].Text = PlayerPrefs.GetInt("br_xp").ToString();
		tekstovi[8].Text = PlayerPrefs.GetInt("br_novcica",1000).ToString();
		tekstovi[9].Text = PlayerPrefs.GetInt("br_dijamanata",100).ToString();		
		tekstovi[10].Text = PlayerPrefs.GetInt("br_ozivljavanja",10).ToString();

		tekstovi[12].Text = GameControl.control.cloud_level.ToString();
		tekstovi[13].Text = GameControl.control.cloud_xp.ToString();
		tekstovi[14].Text = GameControl.control.cloud_coins.ToString();
		tekstovi[15].Text = GameControl.control.cloud_diamonds.ToString();
		tekstovi[16].Text = GameControl.control.cloud_hearts.ToString();

		// The cloud side is chosen only when its XP is strictly greater, so equal XP (500 vs 500)
		// selects the left side.
		if(GameControl.control.cloud_xp > PlayerPrefs.GetInt("br_xp")){						
			Selektuj_Desno();	
		}else{
			Selektuj_Levo();
		}
		
	}

	void Refreshuj_Tekstove(){
				
		for(int i = 0; i < tekstovi.Length ; i++){
			tekstovi[i].RefreshMeshEditor();
		}
		
	}

	void Update(){
		
		// A press on one of the four buttons only records it in temp_transform, and only Agree and
		// No also start the press animation.
		if(Input.GetMouseButtonDown(0)){
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;			
			
			if ( Physics.Raycast(ray,out hit)){
				if(hit.transform == dugme_Agree){
					temp_transform = dugme_Agree;
					KlikNaDoleDugmeAgree();					
				}
				else if(hit.transform == dugme_No){
					temp_transform = dugme_No;
					KlikNaDoleDugmeNo();							
				}
				else if(hit.transform == Dugme_Desno){
					temp_transform = Dugme_Desno;					
				}
				else if(hit.transform == Dugme_Levo){
					temp_transform = Dugme_Levo;							
				}
			}			
		}

		if(Input.GetMouseButtonUp(0)){
			
			if(pustena_animacija_dugmeta){
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;				
			}
						
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;			
			
			if ( Physics.Raycast(ray,out hit)){
				// Pressing Agree and releasing on No does nothing, although Agree still plays
				// Bounce3 because the flag was set on press.
				if(hit.transform == temp_transform){
					if(hit.transform == dugme_Agree){						
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}						
						KlikNaDugmeAgree();						
					}
					else if(hit.transform == dugme_No){						
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}						
						KlikNaDugmeNo();
					}
					else if(hit.transform == Dugme_Desno){
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}						
						Selektuj_Desno();					
					}		
					else if(hit.transform == Dugme_Levo){						
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}
						Selektuj_Levo();						
					}							
				}				
			}
		}		
	}
	
	void KlikNaDoleDugmeAgree(){

		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Agree;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");				
	}

	void KlikNaDoleDugmeNo(){

		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_No;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");				
	}

	void KlikNaDugmeAgree(){
		
		// With the left side selected, Agree behaves exactly like No.
		if(selektovano_levo){
			KlikNaDugmeNo();			
		}else{
			// Stopping by name before starting means a repeated click restarts the coroutine
			// instead of running two at once.
			StopCoroutine("KlikDugmeAgreeKorut");
			StartCoroutine("KlikDugmeAgreeKorut");
		}	
	}

	void KlikNaDugmeBack(){
		KlikNaDugmeNo();
	}

	void KlikNaDugmeNo(){
		StopCoroutine("KlikDugmeNoKorut");
		StartCoroutine("KlikDugmeNoKorut");		
	}

	IEnumerator KlikDugmeNoKorut(){
		
		transform.animation["DijalogCloudOdlazi"].time = 0;
		transform.animation.Play("DijalogCloudOdlazi");

		// The time scale is restored before waiting, because WaitForSeconds uses scaled time and
		// would never finish if the scale were 0.
		Time.timeScale = tajmskejl;		

		// The extra 0.05 s ensures the closing animation has finished before the object is
		// deactivated.
		yield return new WaitForSeconds( transform.animation["DijalogCloudOdlazi"].length + 0.05f);
		gameObject.SetActive(false);
	}

	IEnumerator KlikDugmeAgreeKorut(){		
		
		transform.animation["DijalogCloudOdlazi"].time = 0;
		transform.animation.Play("DijalogCloudOdlazi");
				
		// In scene 0 the scene is reloaded after the animation, while elsewhere the in-game
		// objects are refreshed in place.
		if(Application.loadedLevel == 0)
		{	
			PlayerPrefs.DeleteAll();
			GameControl.control.Load();
			GameControl.control.Zapamti_U_PP();			
			Time.timeScale = tajmskejl;															
			
			yield return new WaitForSeconds( transform.animation["DijalogCloudOdlazi"].length + 0.05f);
						
			Application.LoadLevel(0);
			gameObject.SetActive(false);																	
		}
		else
		{
			// Deactivating and then reactivating these objects makes their OnDisable and OnEnable
			// run again after the saved data is rewritten.
			Interfejs.SetActive(false);
			Kontroler_Health.SetActive(false);						
			PlayerPrefs.DeleteAll();
			GameControl.control.Load();
			GameControl.control.Zapamti_U_PP();				
			Time.timeScale = tajmskejl;
						
			Interfejs.SetActive(true);
			Kontroler_Health.SetActive(true);

			yield return new WaitForSeconds( transform.animation["DijalogCloudOdlazi"].length + 0.05f);
			gameObject.SetActive(false);
		}		
	}
	

	void Aktiviraj_Efekat(){
	}

	/// <summary>
	/// Each side has a selected and a deselected object, and these calls keep exactly one object of
	/// each pair active.
	/// </summary>
	void Selektuj_Levo(){

		selektovano_levo = true;
		Selektovano_Levo.SetActive(true);
		Deselektovano_Levo.SetActive(false);
		Selektovano_Desno.SetActive(false);
		Deselektovano_Desno.SetActive(true);				
	}

	void Selektuj_Desno(){

		selektovano_levo = false;
		Selektovano_Levo.SetActive(false);
		Deselektovano_Levo.SetActive(true);
		Selektovano_Desno.SetActive(true);
		Deselektovano_Desno.SetActive(false);
		
	}
}
