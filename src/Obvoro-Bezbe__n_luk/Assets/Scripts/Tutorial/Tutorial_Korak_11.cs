/*
 * Sets up a tutorial step whose board sits below dijamanti_interfejs. Its arrow and first click
 * blocker reuse the positions of the step-seven transforms. The board can be hidden by reversing
 * TablaTut and restored four seconds later, with sklanja_tablu keeping overlapping hide requests
 * from starting a second cycle.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Korak_11 : MonoBehaviour {
	
	public Transform dijamanti_interfejs;
	public Transform Tabla;
	public Transform Strelica;
	
	public Transform kolajder_sedmog_koraka;
	public Transform stelica_sedmog_koraka;
	
	public Transform[] kolajderi_koji_brane_klikove;
	
	private bool sklanja_tablu;
	
		void OnEnable()
		{
			// Each enable rewinds the clip to its start and plays it forwards, clearing any
			// reverse state.
			Tabla.animation["TablaTut"].time=0;
			Tabla.animation["TablaTut"].speed=1;
			
			Postavi_Tablu_Na_Mesto();
		}
	
	void Update () 
	{
	}
	
	private void Postavi_Tablu_Na_Mesto()
	{
		Tabla.transform.position = new Vector3(0,dijamanti_interfejs.transform.position.y-7.0f,dijamanti_interfejs.transform.position.z);
		// Copying world positions from the step-seven objects keeps this step aligned with them
		// wherever they were laid out; the array must hold at least one entry.
		kolajderi_koji_brane_klikove[0].transform.position=kolajder_sedmog_koraka.transform.position;
		Strelica.transform.position = stelica_sedmog_koraka.transform.position;
	}	
	
	private void Skloni_Tablu_Posle(int sekunde)
	{
		// A request made while a cycle is running, including its four-second pause, is ignored.
		if (!sklanja_tablu)
		{
			StartCoroutine("SkloniTablu",sekunde);
		}
	}
	
	private IEnumerator SkloniTablu(int sekunde)
	{
		sklanja_tablu = true;
		
		yield return new WaitForSeconds(sekunde);
		
		Tabla.animation["TablaTut"].time=Tabla.animation["TablaTut"].length;
		Tabla.animation["TablaTut"].speed=-1;
		Tabla.animation.Play();
		
		// The wait equals one clip length, so the board is deactivated only after the reverse
		// animation ends.
		yield return new WaitForSeconds(Tabla.animation["TablaTut"].length);
		
		Tabla.animation["TablaTut"].time=0;
		Tabla.animation["TablaTut"].speed=1;
		
		Tabla.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(4.0f);
		
		// The flag is cleared before the board reappears, so a new hide can be requested right
		// away.
		sklanja_tablu=false;
		
		
		Strelica.gameObject.SetActive(false);
		Tabla.gameObject.SetActive(true);
		Strelica.gameObject.SetActive(true);
	}
}
