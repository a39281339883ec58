/*
 * Shows a rating prompt and records that it has been displayed. Taps are found by raycasting from
 * the main camera. Pressing a button plays a bounce, and releasing on the same button plays a
 * second bounce, an optional click sound and that button's action. Agree calls
 * Komunikacija.Sistem.Rate and then closes the dialog. No and back only close it. Closing plays an
 * exit animation and then deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class EkranPleaseRate : MonoBehaviour {
	
	public Transform dugme_Agree;
	public Transform dugme_No;
	public EasyFontTextMesh[] tekstovi;
	
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;
	private Transform temp_transform;
	
	public bool zvuk_bool;
	public GameObject Kontroler_zvuka;
	
	void OnEnable(){
		// The flag is stored as soon as the dialog is enabled, before the player picks either
		// button.
		PlayerPrefs.SetInt("rateovao",1);
		
		if(zvuk_bool && EkranSettings.zvuk){
			
		}
		
		Procitaj_Nivo();
		
		Refreshuj_Tekstove();
	}
	
	void Procitaj_Nivo(){
		
	}
	
	void Refreshuj_Tekstove(){
		for(int i=0;i<tekstovi.Length;i++){
			tekstovi[i].RefreshMeshEditor();
		}
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform == dugme_Agree){
					// Remembers the pressed button so that a release counts only if it lands on
					// that same button.
					temp_transform = dugme_Agree;
					KlikNaDoleDugmeAgree();
				}
				if(hit.transform == dugme_No){
					temp_transform = dugme_No;
					KlikNaDoleDugmeNo();
				}
			}
		}
		if(Input.GetMouseButtonUp(0)){
			// Bounce3 plays on any release after a press, even when the pointer has moved off the
			// button.
			if(pustena_animacija_dugmeta){
				transform_koji_se_animira.animation["Bounce3"].time=0;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta=false;
			}
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform == temp_transform){
					if(hit.transform == dugme_Agree){
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}
						KlikNaDugmeAgree();
					}
					if(hit.transform == dugme_No){
						if(zvuk_bool && EkranSettings.zvuk){
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						}
						KlikNaDugmeNo();
					}
				}
			}
		}
	}
	
	void KlikNaDugmeBack(){
		KlikNaDugmeNo();
	}
	void KlikNaDoleDugmeNo(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme_No;
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDoleDugmeAgree(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme_Agree;
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDugmeAgree(){
		Komunikacija.Sistem.Rate();
		// Stopping before starting restarts the dismissal instead of running two copies when
		// tapped again.
		StopCoroutine("KlikDugmeAgreeKorut");
		StartCoroutine("KlikDugmeAgreeKorut");
	}
	/// <summary>
	/// Declining takes the same dismissal path as agreeing, just without calling Rate.
	/// </summary>
	void KlikNaDugmeNo(){
		StopCoroutine("KlikDugmeAgreeKorut");
		StartCoroutine("KlikDugmeAgreeKorut");
	}
	
	IEnumerator KlikDugmeAgreeKorut(){
		transform.animation["DijalogRateOdlazi"].time=0;
		transform.animation.Play("DijalogRateOdlazi");
		
		// Waits the clip length plus 0.05 seconds so the exit animation finishes before the object
		// is deactivated.
		yield return new WaitForSeconds(transform.animation["DijalogRateOdlazi"].length+0.05f);
		gameObject.SetActive(false);
	}
	
	void Aktiviraj_Efekat () {
		
	}
}
