/*
 * Makes a throwable object that explodes instead of striking directly. Grabbing, motion sampling
 * and launching work as in KontrolerDumbbells: a click on the object starts sampling, and release
 * sets velocity to 100 times the ten-slot average. Eksplozija runs on any collision when
 * bool_eksplozija_na_udarac is set, or after vremeEksplozija seconds when the timer is on. It
 * spawns particles, pushes and damages whatever lies within radiusDemidza, then hides the object
 * under tatko.
 */
using UnityEngine;
using System.Collections;

public class KontrolerOrigami : MonoBehaviour {

	public GameObject KontrolerHealth;
	public Transform tatko;
	/// <summary>
	/// Lets one explosion send Damage only once, however many "lutka" colliders fall inside the
	/// sphere.
	/// </summary>
	bool jednomdamage;
	public bool bool_animacija_na_startu_;
	public string ime_animacije;
	public Transform animirani_transform;
	public bool ukljucenTajmer;
	public PoolBoy BazenEksplozije;
	/*bazukaBacanje*/
	Vector3[] niz_razlika = new Vector3[10];
	bool bool_vozi;
	int trenutni_indeks;
	float rate = .01f;
	float vreme;
	float koeficijent_sile_izbacivanja=100;
	Vector3 temp_razlika = new Vector3(0,0,0);
	Vector3 temp_pozicija=new Vector3(0,0,0);
	public bool bool_pokupi_draggerom;
	public MojDrag dragger;
	/*bazukaBacanje*/
	public int r_b_oruzja=5;
	/// <summary>
	/// Radius of the OverlapSphere that picks the affected colliders. radijus_eksplozije is
	/// separate and only sets how far AddExplosionForce reaches.
	/// </summary>
	public float radiusDemidza=20;
	public float eksplozivna_sila_za_lutku=100000f;
	public float eksplozivna_sila_za_ostalo=50000f;
	public float radijus_eksplozije=30;
	public bool bool_eksplozija_na_udarac=true;
	public bool zvuk_bacanja;
	public GameObject Kontroler_zvuka;
	public float vremeEksplozija = 3;
	void OnEnable () {
		transform.collider.enabled=true;
		rigidbody.AddForce (0f, 200f, 0f, ForceMode.Impulse);
		rigidbody.AddTorque (0f, 0f, 100f, ForceMode.Impulse);
		if (bool_animacija_na_startu_) {
			animirani_transform.animation [ime_animacije].time = 0.0f;
			animirani_transform.animation.Play ();
		}
		if (ukljucenTajmer) {
			StopCoroutine("Odbrojavanje");
			StartCoroutine("Odbrojavanje");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit cos;
			if (Physics.Raycast (ray, out cos) && cos.transform == transform) {
				Hvata_Bombu ();
				if(bool_pokupi_draggerom){
					dragger.Prijavljuje_se_za_drag(transform);
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (bool_vozi) {
				bool_vozi = false;
				Lansiraj ();
			}
		} else if (bool_vozi && vreme<Time.time){
			vreme=Time.time + rate;
			niz_razlika[trenutni_indeks]=transform.position - temp_pozicija;
			temp_pozicija=transform.position;
			trenutni_indeks++;
			if(trenutni_indeks==niz_razlika.Length){
				trenutni_indeks=0;
			}
		}
	}
	
	public void Hvata_Bombu(){
		bool_vozi = true;			//da se resetuje niz pozicija office
		ResetujNizPozicija ();
	}
	
	void ResetujNizPozicija (){
		temp_pozicija = transform.position;
		vreme=Time.time + rate;
		temp_razlika = Vector3.zero;
		trenutni_indeks=0;
		for (int i = 0; i < niz_razlika.Length; i++) {
			niz_razlika [i] = Vector3.zero;
		}		
	}
	
	void Lansiraj(){
		for (int i = 0; i < niz_razlika.Length; i++) {
			temp_razlika+=niz_razlika[i];
		}
		// Divides by all ten slots, so three filled samples of (0,0.3,0) average to (0,0.09,0),
		// giving a velocity of (0,9,0).
		temp_razlika/=niz_razlika.Length;
		rigidbody.velocity = koeficijent_sile_izbacivanja * temp_razlika;
		if(zvuk_bacanja && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Bacanje",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
	}
	void OnCollisionEnter(Collision o){
		// Any collision triggers the explosion, whatever was hit and however slow. The sound here
		// depends on zvuk_bacanja, and the timed path through Odbrojavanje plays none.
		if (bool_eksplozija_na_udarac) {
			Eksplozija();
			if(zvuk_bacanja && EkranSettings.zvuk){
				Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	void Eksplozija(){
		AktivirajPartikleZaEksploziju();
		Collider[] kolajderi=Physics.OverlapSphere(transform.position,radiusDemidza);
		DodeliDamageISilu(kolajderi);
		// Hides the object after the blast; a new OnEnable restarts the impulse and the countdown.
		IskljuciObjekat();
	}
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);
	}
	void DodeliDamageISilu(Collider[] kolajderi){
		jednomdamage=true;
		for(int i=0;i<kolajderi.Length;i++){
			if(kolajderi[i].gameObject.CompareTag("lutka")){
				if(jednomdamage){
					jednomdamage=false;
					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku,transform.position,radijus_eksplozije);
			}else if(kolajderi[i].transform!=transform && kolajderi[i].rigidbody){
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo,transform.position,radijus_eksplozije);
			}
		}
	}
	void IskljuciObjekat(){
		gameObject.rigidbody.isKinematic=false; 
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.parent = tatko;
		transform.collider.enabled = true;
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Counts vremeEksplozija seconds from enabling, thrown or not, unless a collision explodes the
	/// object first.
	/// </summary>
	IEnumerator Odbrojavanje () {
		yield return new WaitForSeconds(vremeEksplozija);
		Eksplozija();
	}
}
