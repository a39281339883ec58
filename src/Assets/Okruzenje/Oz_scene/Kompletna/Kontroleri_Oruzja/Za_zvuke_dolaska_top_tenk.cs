/*
 * Plays the arrival sound when sound is on, and stops it after vreme_trajanja_zvuka seconds or on
 * disable.
 */
using UnityEngine;
using System.Collections;

public class Za_zvuke_dolaska_top_tenk : MonoBehaviour {

	public AudioSource zvuk_dolaska;
	public float vreme_trajanja_zvuka = 2;
	
	
	public void Pusti_zvuk_dolaska(){	
		if(EkranSettings.zvuk){
			zvuk_dolaska.Play();
			StartCoroutine(Zaustavi_zvuk());
		}
	}

	IEnumerator Zaustavi_zvuk(){
		yield return new WaitForSeconds(vreme_trajanja_zvuka);
		zvuk_dolaska.Stop();
	
	}
	void OnDisable(){
		zvuk_dolaska.Stop();
	}
	
}
