/*
 * Launches pooled projectiles from a catapult when the player clicks its firing collider. A click
 * counts only if a free slot is found and no throw is running. Bacaj then randomizes the
 * horizontal force and blocks further throws for the animation's length. Izbaci launches the slot
 * chosen by the last successful search from lazni_kamen's pose.
 */
using UnityEngine;
using System.Collections;

public class KontrolerKatapult_Gadjanje : MonoBehaviour {

	public Transform pater_familias;
	public Transform lazni_kamen;

	public Transform [] niz;
	private int indeks = -1;

	public Transform  Kolajder_za_Pucanje;

	private Vector3 sila = new Vector3(350,250,0);
	private bool pustena_animacija;
	private float random_sila_x = 350;
	private float osnovna_sila_x;
	public float randomizator = 50;
	public bool zvuk_bacanja;
	public AudioSource  ZvukBacanja;

	private bool daLiPostojiMaxbrojAktivnih = true;
	
	void OnEnable(){
		pustena_animacija = false;
	}
	
	void Start () {
		osnovna_sila_x = random_sila_x;
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik ){		
			Ray raz = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;		
			if(Physics.Raycast(raz,out hit) && hit.transform == Kolajder_za_Pucanje && NadjiOdgovarajuciIndeks() && pustena_animacija == false){
			
				BacajAnimacija ();
				
			}
		}


	}
	
	void BacajAnimacija(){
		StartCoroutine("Bacaj");
	}
	
	IEnumerator Bacaj(){
		pustena_animacija = true;
		// With the defaults 350 and 50, the horizontal force falls between 300 and 400.
		random_sila_x = Random.Range(osnovna_sila_x - randomizator,osnovna_sila_x + randomizator);
		float trajanje_animacije = animation["Katapult_izbaci"].length;
		animation.Play();

		if(zvuk_bacanja && EkranSettings.zvuk){
			ZvukBacanja.Play();	
		}

		yield return new WaitForSeconds(trajanje_animacije);
		

		pustena_animacija = false;
		
		
	}
	
	public void Izbaci(){
		niz[indeks].parent = pater_familias;	
		niz[indeks].position = lazni_kamen.transform.position;	
		niz[indeks].rotation = lazni_kamen.transform.rotation;
		niz[indeks].gameObject.SetActive(true);
		// The force points toward x = 0, so a stone placed at x 5 gets -random_sila_x.
		if(niz[indeks].transform.position.x > 0){
			sila.x = -random_sila_x;
		}else{
			sila.x = random_sila_x;
		}
		niz[indeks].rigidbody.isKinematic = false;
		niz[indeks].rigidbody.AddForce(sila,ForceMode.Impulse);
		
		
	}
	
	/// <summary>
	/// Moves indeks one slot forward, wrapping at the end, then walks ahead to the first projectile
	/// not active in the hierarchy; brojac counts the occupied slots passed on the way.
	/// </summary>
	bool NadjiOdgovarajuciIndeks(){
		indeks++;
		if(indeks == niz.Length){
			indeks = 0;
		}
		int najazIndeks = indeks;
		int brojac=0;
		while(niz[najazIndeks].gameObject.activeInHierarchy && brojac < niz.Length){
			brojac++;
				najazIndeks++;
			if(najazIndeks == niz.Length ){
				najazIndeks = 0;
			}
		}
		if(daLiPostojiMaxbrojAktivnih == true){
			// brojac reaches niz.Length only when every slot is active, and in that case no throw
			// happens.
			if(brojac != niz.Length){
			indeks = najazIndeks;
			return true;
			}
			return false;
		}else	{
			indeks = najazIndeks;
		return true;
		}
	
	}
}
