/*
 * Runs a 180-second timer. When it is started with Aktiviraj_Tajmer and not cancelled with
 * Deaktiviraj_Tajmer, it resets the first child: it moves the child aside, stops its motion, makes
 * it kinematic and, after 0.1 s, gives it to parent_za_motku.
 */
using UnityEngine;
using System.Collections;

public class MotkuVratiParentu : MonoBehaviour {

	public Transform parent_za_motku;


	private bool aktivan_tajmer = false;
	
	private float vreme_tajmera = 0;
	
	private float kontrolno_vreme = 180;

	void Update () {	
		
		// Clearing aktivan_tajmer before Vrati makes the reset fire once per activation.
		if (aktivan_tajmer && Time.time > vreme_tajmera) {
			
			aktivan_tajmer = false;
			
			Vrati ();
			
		}

	}

	


	void Aktiviraj_Tajmer(){
		
		// For example, if started at Time.time 20, the reset fires on the first frame after 200.
		vreme_tajmera = Time.time + kontrolno_vreme;
		aktivan_tajmer = true;
		
	}
	
	void Deaktiviraj_Tajmer(){
		aktivan_tajmer = false;
		
	}

	void Vrati(){


		transform.GetChild(0).position =  new Vector3(200, 200, 0);
		transform.GetChild(0).gameObject.SendMessage("Zaustavi_Korutinu_i_Vrati_Eksere");
		transform.GetChild(0).localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
		if(transform.GetChild(0).rigidbody.isKinematic == false)
		{transform.GetChild(0).rigidbody.velocity = Vector3.zero;
		}
		transform.GetChild(0).rigidbody.isKinematic = true;

		StartCoroutine ("Cekaj_Pa_Vrati");
	}
	IEnumerator Cekaj_Pa_Vrati(){
		
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).parent = parent_za_motku;
	}
}
