/*
 * Aims and fires a gun at the mouse. A left click whose ray hits any of kolajderiZaPucanje arms
 * the gun. While Podesavanja.dozvoljenklik holds, every frame after that turns the gun toward the
 * cursor and tries to shoot. The flag dozvolazapucanje gates each shot: it is cleared on arming
 * and by each shot, and it is set again by the arming delay, by Opali and by the reload. At zero
 * ammo PromeniSarzer refills the gun and disarms it, so a new click is needed.
 */
using UnityEngine;
using System.Collections;

public class KontrolerCiljanje : MonoBehaviour {
	public Transform [] kolajderiZaPucanje;

	public GameObject puska;

	private Vector3 pozicijaklika = new Vector3(0,0,0);
	/// <summary>
	/// Subtracted from the gun's z angle when aiming the bullet impulse, so a gun at 0 degrees
	/// fires along the 90 degree direction.
	/// </summary>
	private int ugaoparametar = -90;
	private float kolicnik;
	public Transform holderZaAktivnuPusku;
	private Quaternion nulaQuat = new Quaternion(0,0,0,0);

	private bool dozvolazapucanje = true;
	private bool namestenapuska;
	public float vreme_dok_namesti_oruzje = 1.0f;
	public Vector3 inicijalna_rotacija_metka;
	public float gornja_granica_lok_rotacije = 18.0f;
	public float donja_granica_lok_rotacije;


	public bool beaver_ammo_machine;
	public bool bool_eksplozija;
	private GameObject eksplozija;
	public GameObject pref_eksplozija;
	public int preostalaMunicija = 20;
	private GameObject metak;
	public GameObject pref_metak;
	private float nextFireTime = 0.2f;
	public float fireRate = 0.2f;
	private float vremedokanimacijakrene = 0.001f;
	private bool bool_menja_sarzer;
	public float vreme_promenesarzera = 1.0f;
	public int maxMunicija = 20;
	private Vector3 impuls_zametak = new Vector3(0,0,0);
	public Vector3 lok_pozicijametka = new Vector3(-0.53f,4.9f,0.1f);
	public Vector3 lok_poz_eksplozije = new Vector3(-0.53f,4.9f,-0.1f);
	public float koef_impulsa = 200f;
	public float vreme_kasnjenja_eksplozije =0.0f;
	public float vreme_izbacivanja_caure = 0.1f;
	public float vreme_izbacivanja_sarzera = 0.4f;

	public GameObject KontrolerHealth;
	public float random_ugla_pucanja_metka = 5f;
	
	public bool zvuk;
	public bool zvuk_pucanja;
	public AudioSource Zvuk_Pucnja;

	void Start(){
	}
	
	void OnEnable()	{
		namestenapuska = false;
	}	
	
	void Update () {	
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik){		
			Ray raz = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;		

			if(Physics.Raycast(raz,out hit)){
				for(int i = 0;i<kolajderiZaPucanje.Length;i++){
					if(hit.transform == kolajderiZaPucanje[i]){
						pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						pozicijaklika.z = 0;
						dozvolazapucanje = false;
						// Only a coroutine started by name can be stopped by name. Stopping it
						// here keeps an earlier click's timer from re-enabling fire before the new
						// delay ends.
						StopCoroutine("CekajDozvoluZaPucanje");
						NamestiPusku();
					}
				}	
			}

		}
		if(Input.GetMouseButtonUp(0)){
		}

		// namestenapuska is cleared by OnEnable and by PromeniSarzer, so aiming stops after each
		// reload until the next valid click.
		if(namestenapuska && Podesavanja.dozvoljenklik){
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
			pozicijaklika.z = 0;
			RotirajPusku();	
			ProbajPucanje();
		}	
	}

	void NamestiPusku(){
		namestenapuska = true;
		StartCoroutine("CekajDozvoluZaPucanje");
		
	}

	IEnumerator CekajDozvoluZaPucanje(){	
		yield return new WaitForSeconds(vreme_dok_namesti_oruzje);
		// During a reload this leaves fire disabled, and PromeniSarzer enables it itself when the
		// reload ends.
		if(bool_menja_sarzer == false){
		dozvolazapucanje = true;
		}
	}



	void RotirajPusku(){
		float velicina = (puska.transform.position - pozicijaklika).magnitude;
		if(velicina > 0.5f){

			float angle = 0f;
			
			
			// 57.3 turns Atan2 radians into degrees. The sign depends on which side of the world
			// origin this object is and which side of it the click lies. Example: object at x < 0,
			// click 1 unit right of and 1 above the gun gives Atan2(1,1) = 0.785 rad, about 45
			// degrees, clamped to the default 18.
			if(transform.position.x < 0){
				if(pozicijaklika.x >transform.position.x){ 
					angle = 57.3f * Mathf.Atan2( pozicijaklika.y - puska.transform.position.y ,pozicijaklika.x - puska.transform.position.x );
				}else{
					angle = -57.3f * Mathf.Atan2( pozicijaklika.y - puska.transform.position.y ,puska.transform.position.x - pozicijaklika.x );
				}
			}else{
				if(pozicijaklika.x > transform.position.x){ 
					angle = -57.3f * Mathf.Atan2( pozicijaklika.y - puska.transform.position.y , pozicijaklika.x - puska.transform.position.x );
				}else{
					angle = 57.3f * Mathf.Atan2( pozicijaklika.y - puska.transform.position.y , puska.transform.position.x - pozicijaklika.x );
				}
				
			}
			if(angle > gornja_granica_lok_rotacije){
				angle = gornja_granica_lok_rotacije;
			}else if(angle < donja_granica_lok_rotacije){
				angle = donja_granica_lok_rotacije;
			}
			puska.transform.localRotation = Quaternion.AngleAxis(angle,Vector3.forward);	
		}
	}

	
	void ProbajPucanje(){ 
		if(dozvolazapucanje){
			Pucaj();
		}
	} 
	
	void Pucaj(){
		
		if(preostalaMunicija == 0){
			dozvolazapucanje = false;
			if(bool_menja_sarzer == false){
			StartCoroutine(PromeniSarzer());
			}
	
			return;
		}
		
		// With a positive fireRate the loop runs at most once per call, since nextFireTime jumps
		// past Time.time. Ammo is only decremented later, in Opali.
		while(nextFireTime < Time.time && preostalaMunicija != 0)
		{
			dozvolazapucanje = false;
			nextFireTime = fireRate + Time.time;		
			StartCoroutine(CekDaAnimacijaKrenePaPucaj(vremedokanimacijakrene));
		}
	}
	
	IEnumerator CekDaAnimacijaKrenePaPucaj(float vreme){
	
		yield return new WaitForSeconds(vreme);
		Opali();
	}
	
	void Opali(){
		
		preostalaMunicija--;
		
		//vatrica kod usta
		if(bool_eksplozija){
			StartCoroutine(CekajPaPustiEksploziju());
		}
	
		metak = Instantiate(pref_metak) as GameObject;
		metak.transform.parent = puska.transform;
		metak.transform.localRotation = nulaQuat;
		metak.transform.Rotate(inicijalna_rotacija_metka);
		metak.rigidbody.isKinematic = false;
		float ugao = Random.Range(-random_ugla_pucanja_metka,random_ugla_pucanja_metka);
		metak.transform.localPosition = lok_pozicijametka;
		// The angle is the gun's world z plus 90 plus a random spread, times 0.0175 for radians.
		// Example: z 0 and spread 0 give 90 degrees, about 1.575 rad, so with koef_impulsa 200 the
		// impulse is about (200, 0.8, 0) for x < 0 and (-200, 0.8, 0) otherwise.
		if(transform.position.x < 0){
			impuls_zametak.x = koef_impulsa * Mathf.Sin( ( puska.transform.rotation.eulerAngles.z - ugaoparametar + ugao )*0.0175f)  ;
			impuls_zametak.y = -koef_impulsa * Mathf.Cos( ( puska.transform.rotation.eulerAngles.z - ugaoparametar + ugao )*0.0175f)  ;
		}
		else{
			impuls_zametak.x = -koef_impulsa * Mathf.Sin(( puska.transform.rotation.eulerAngles.z - ugaoparametar + ugao)*0.0175f)  ;
			impuls_zametak.y = -koef_impulsa *Mathf.Cos((puska.transform.rotation.eulerAngles.z - ugaoparametar + ugao)*0.0175f)  ;
		}
		
		// The bullet is placed in the gun's local space first, then moved under
		// holderZaAktivnuPusku so it no longer follows the gun's rotation.
		metak.transform.parent = holderZaAktivnuPusku.transform;
		metak.rigidbody.AddForce(impuls_zametak,ForceMode.Impulse);
	
		dozvolazapucanje = true;
	}

	IEnumerator PromeniSarzer(){
		bool_menja_sarzer = true;
		namestenapuska = false;
	// Ammo refills at once, but fire stays off for vreme_promenesarzera minus
	// vreme_izbacivanja_sarzera seconds, which is 0.6 with the defaults.
	preostalaMunicija = maxMunicija;
		yield return new WaitForSeconds(vreme_promenesarzera - vreme_izbacivanja_sarzera);
		// A VratiOruzje(float) method on the holder, such as the one in KontrolerZaTatkaOdTenka,
		// receives 1.5.
		holderZaAktivnuPusku.gameObject.SendMessage("VratiOruzje",1.5f);
		if(zvuk && EkranSettings.zvuk){	
			transform.parent.gameObject.SendMessage("Pusti_zvuk_dolaska");
		}
		bool_menja_sarzer = false;
		dozvolazapucanje = true;
	}
	
	/// <summary>
	/// After the delay, the muzzle flash is spawned under the gun, the main camera is shaken, and
	/// the shot sound plays if allowed.
	/// </summary>
	IEnumerator CekajPaPustiEksploziju(){
		yield return new WaitForSeconds(vreme_kasnjenja_eksplozije);
		eksplozija = Instantiate(pref_eksplozija) as GameObject;
		eksplozija.transform.parent = puska.transform;
		eksplozija.transform.localRotation = Quaternion.AngleAxis(90,Vector3.up);
		eksplozija.transform.localPosition = lok_poz_eksplozije;
		eksplozija.SetActive(true);
		Zadrmaj_Kameru();
		if(zvuk_pucanja && EkranSettings.zvuk){
			Zvuk_Pucnja.Play();
		}
	}
	
	void Zadrmaj_Kameru(){
		Camera.main.gameObject.SendMessage("Drma_Kamera",2);
	}
	
	IEnumerator CekajPaIzbaciCauru(){
		yield return null;
	}


}
