/*
 * Controls one land mine, shown first as a flag that the player clicks to arm. It removes itself
 * after 30 seconds or when told to explode. Removal lowers the shared mine count, and when the
 * last mine goes it asks its holder for a new set.
 */
using UnityEngine;
using System.Collections;

public class KontrolerLandMineAmmo : MonoBehaviour {

	public GameObject Zastavica;
	public GameObject Mina;
	
	public Transform tatko;
	
	void OnEnable () {
		// Stopping first keeps a re-enable from leaving an older 30-second countdown running.
		StopCoroutine ("CekajPaSkloni");
		StartCoroutine ("CekajPaSkloni");		
		Zastavica.SetActive (true);
		Mina.SetActive (false);
	}
	IEnumerator CekajPaSkloni () {
		yield return new WaitForSeconds(30);
		Eksplozija ();
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit cos;
			if(Physics.Raycast(ray,out cos)){
				if(cos.transform==Zastavica.transform){
					AktivirajMinu();
				}
			}
		}
	}
	void AktivirajMinu(){
		Zastavica.SetActive (false);
		Mina.SetActive (true);
	}
	public void Eksplozija(){
		KontrolerLandMineHolder.broj_mina--;
		transform.parent = tatko;
		if (tatko.gameObject.activeInHierarchy && KontrolerLandMineHolder.broj_mina==0) {
			tatko.gameObject.SendMessage("PostaviMineSaCekom",SendMessageOptions.DontRequireReceiver);
		}
		gameObject.SetActive (false);
	}
}
