/*
 * Shows a daily-bonus dialog. On enable, it reads the consecutive-day count from PlayerPrefs, maps
 * it to a diamond reward and refreshes the text meshes. Clicks are detected with raycasts:
 * pressing the agree button plays a bounce animation, and releasing over it credits the diamonds
 * once and asks KontrolerHealth to refresh. It then plays the exit animation and deactivates the
 * object, while bonus_dodat (reset in OnEnable) blocks double crediting.
 */
using UnityEngine;
using System.Collections;

public class EkranDailyBonus : MonoBehaviour {

	public Transform dugme_Agree;
	public GameObject KontrolerHealth;
	public EasyFontTextMesh[] tekstovi;	

	int broj_dijamanata;
	bool bonus_dodat = false;

	bool pustena_animacija_dugmeta = false;
	Transform transform_koji_se_animira;
	Transform temp_transform;
	
	public PoolBoy Efekat_za_dijalog_reached_lvl;

	public bool zvuk_bool;
	public GameObject Kontroler_zvuka;

	void OnEnable(){

		bonus_dodat = false;
				
		if(zvuk_bool && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Fanfare");		
		}		
		
		Proveri_Bonus();			
		Refreshuj_Tekstove();
	}

	void Proveri_Bonus(){
		
		int dan = PlayerPrefs.GetInt("dana_za_redom_daily_bonus");

		tekstovi[1].Text = dan.ToString();

		// Days 1 to 5 give 20 per day, so day 3 gives 60; any other value leaves broj_dijamanata
		// at its previous value, which starts at 0.
		if(dan == 1){
			broj_dijamanata = 20;
		}
		
		else if(dan == 2){
			broj_dijamanata = 40;
		}

		else if(dan == 3){
			broj_dijamanata = 60;
		}

		else if(dan == 4){
			broj_dijamanata = 80;
		}

		else if(dan == 5){
			broj_dijamanata = 100;
		}

		tekstovi[6].Text = broj_dijamanata.ToString();
	}
	
	void Refreshuj_Tekstove(){
				
		for(int i = 0; i < tekstovi.Length ; i++){
			tekstovi[i].RefreshMeshEditor();
		}
		
	}

	void Update(){
		
		if(Input.GetMouseButtonDown(0)){
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;			
			
			if ( Physics.Raycast(ray,out hit)){
				if(hit.transform == dugme_Agree){
					temp_transform = dugme_Agree;
					KlikNaDoleDugmeAgree();					
				}				
			}			
		}

		if(Input.GetMouseButtonUp(0)){
			
			if(pustena_animacija_dugmeta){
				// After a press on the button, the release always plays Bounce3 on it, even if the
				// pointer has moved away.
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;				
			}
						
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
			RaycastHit hit;			
			
			if ( Physics.Raycast(ray,out hit)){
				// The click only counts if the release lands on the object hit by the press, which
				// temp_transform keeps, so dragging off the button cancels it.
				if(hit.transform == temp_transform){
					if(hit.transform == dugme_Agree){						
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}						
						KlikNaDugmeAgree();						
					}					
				}				
			}
		}		
	}

	void Parsiraj_Vreme(){
	}	
	
	void KlikNaDugmeBack(){
		KlikNaDugmeAgree();
	}

	void KlikNaDoleDugmeAgree(){

		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Agree;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");				
	}

	void KlikNaDugmeAgree(){
		
		if(bonus_dodat){
			return;
		}
		bonus_dodat = true;
		StopCoroutine("KlikDugmeAgreeKorut");
		StartCoroutine("KlikDugmeAgreeKorut");		
	}

	IEnumerator KlikDugmeAgreeKorut(){
		
		int br = PlayerPrefs.GetInt("br_dijamanata");
		br+= broj_dijamanata;
		PlayerPrefs.SetInt("br_dijamanata",br);

		KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
		
		transform.animation["DijalogReachedLvlOdlazi"].time = 0;
		transform.animation.Play("DijalogReachedLvlOdlazi");		
		
		// Waits the clip length plus 0.05 s so the exit animation finishes before the object is
		// disabled.
		yield return new WaitForSeconds( transform.animation["DijalogReachedLvlOdlazi"].length + 0.05f);
		gameObject.SetActive(false);
	}

	void Aktiviraj_Efekat(){
		
		Efekat_za_dijalog_reached_lvl.Aktiviraj(transform.GetChild(0).position);	
	}	
}
