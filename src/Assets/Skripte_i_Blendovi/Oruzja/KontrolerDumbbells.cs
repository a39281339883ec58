/*
 * Lets the player grab a thrown weight by clicking it, tracks how it moves while held, and
 * launches it with that motion on release. While the weight is held, Update records position
 * changes into a ten-slot ring buffer every 0.01 s, and Lansiraj turns their mean into a velocity.
 * Collisions with objects tagged lutka deal damage at most once per second. An optional timer
 * started on enable plays a vanish effect, then parks the object under tatko and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class KontrolerDumbbells : MonoBehaviour {

	public GameObject KontrolerHealth;
	public Transform tatko;
	public bool bool_animacija_na_startu_;
	public string ime_animacije;
	public Transform animirani_transform;
	/*Timer*/
	Vector3[] niz_razlika = new Vector3[10];
	bool bool_vozi;
	int trenutni_indeks;
	public float vremeTrajanjaOruzja=15;
	public bool ukljucenTajmer;
	/*Timer*/
	/*LansiranjeKutija*/
	public PoolBoy EfekatKadNestaje;
	public PoolBoy EfekatPriSudaru;
	/// <summary>
	/// Sampling interval in seconds; vreme holds the earliest time the next sample may be taken.
	/// </summary>
	float rate = .01f;
	float vreme;
	public bool bool_pokupi_draggerom;
	public MojDrag dragger;
	float koeficijent_sile_izbacivanja=100;
	Vector3 temp_razlika = new Vector3(0,0,0);
	Vector3 temp_pozicija=new Vector3(0,0,0);
	/// <summary>
	/// Cleared on a hit and set again one second later, so one contact cannot deal damage twice.
	/// </summary>
	bool dozvoljen_udarac=true;
	public bool dzinovski=false;
	public int r_b_oruzja=5;
	public bool zvuk_bacanja_kontroler;
	public bool zvuk_udarca;
	public GameObject Kontroler_zvuka;
	/*LansiranjeKutija*/
	
	void OnEnable () {
		// Each activation re-arms the hit gate and collider and kicks the weight upward and
		// spinning, since IskljuciObjekat left its velocities at zero.
		dozvoljen_udarac=true;
		transform.collider.enabled=true;
		rigidbody.AddForce (0f, 200f, 0f, ForceMode.Impulse);
		rigidbody.AddTorque (0f, 0f, 100f, ForceMode.Impulse);
		if (bool_animacija_na_startu_) {
			animirani_transform.animation [ime_animacije].time = 0.0f;
			animirani_transform.animation.Play ();
		}
		if (ukljucenTajmer) {
			// Stopping by name first keeps a single countdown running if the object is enabled
			// again before the old one finishes.
			StopCoroutine ("Odbrojavanje");
			StartCoroutine ("Odbrojavanje");
		}
	}


	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit cos;
			// Only a click whose ray's first hit is this object grabs it.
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
			// Stores the displacement since the previous sample, then makes the current position
			// the new baseline.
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
	
	/// <summary>
	/// Starts a fresh hold: the baseline becomes the current position, all ten slots are zeroed,
	/// and temp_razlika is cleared so the sum in Lansiraj starts from zero.
	/// </summary>
	void ResetujNizPozicija (){
		temp_pozicija = transform.position;
		vreme=Time.time + rate;
		temp_razlika = Vector3.zero;
		trenutni_indeks=0;
		for (int i = 0; i < niz_razlika.Length; i++) {
			niz_razlika [i] = Vector3.zero;
		}		
	}
	
	/// <summary>
	/// Launch velocity is 100 times the mean of all ten slots, zeros included; e.g. four samples of
	/// (0.1,0,0) sum to (0.4,0,0), divide to (0.04,0,0) and give velocity (4,0,0), while ten such
	/// samples would give (10,0,0).
	/// </summary>
	void Lansiraj(){
		for (int i = 0; i < niz_razlika.Length; i++) {
			temp_razlika+=niz_razlika[i];
		}
		temp_razlika/=niz_razlika.Length;
		rigidbody.velocity = koeficijent_sile_izbacivanja * temp_razlika;
		if(zvuk_bacanja_kontroler && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Bacanje",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
	}
	void OnCollisionEnter(Collision o){
		// A relative speed beyond 100 on x or y counts as a hit regardless of this weight's own
		// speed.
		if (o.relativeVelocity.x < -100 || o.relativeVelocity.x > 100
			|| o.relativeVelocity.y < -100 || o.relativeVelocity.y > 100) {
			if (o.gameObject.CompareTag ("lutka")) {
				UdaracULika (o);
			}
		}else if (rigidbody.velocity.magnitude < 10){
			if (o.relativeVelocity.x < -70 || o.relativeVelocity.x > 70
			    || o.relativeVelocity.y < -70 || o.relativeVelocity.y > 70) {
				if (o.gameObject.CompareTag ("lutka")) {
					UdaracULika (o);		
				}
			}
		}
		// Giant variants send the camera shake on every collision, whatever was struck.
		if(dzinovski){
			Camera.main.SendMessage("TresiTegovi");
		}
	}
	void UdaracULika(Collision o){
		if (dozvoljen_udarac) {
			dozvoljen_udarac = false;
			StartCoroutine ("Cekaj_Sek_Pa_Dozvoli_Udarac");
			AktivirajPartikleZaSudar(o.transform.position);
			DodeliDamageISilu(o.rigidbody);
			if(zvuk_udarca && EkranSettings.zvuk){
				Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	IEnumerator Cekaj_Sek_Pa_Dozvoli_Udarac () {
		yield return new WaitForSeconds (1);						//da se ne bi damage-ovali 2 puta, moras imati ovu coroutinu
		dozvoljen_udarac=true;
	}
	void AktivirajPartikleZaNestajanje(){
		EfekatKadNestaje.Aktiviraj (transform.position);
	}
	void AktivirajPartikleZaSudar(Vector3 pozicija){
		EfekatPriSudaru.Aktiviraj (pozicija);		
	}
	void DodeliDamageISilu(Rigidbody r){
		// Only the weapon number r_b_oruzja is passed; the health controller works out the damage
		// from it.
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
	}
	void IskljuciObjekat(){
		// Velocities are zeroed and the object goes back under tatko before it is deactivated.
		gameObject.rigidbody.isKinematic=false; 
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.parent = tatko;
		transform.collider.enabled = true;
		gameObject.SetActive(false);
	}
	IEnumerator Odbrojavanje () {
		// Waits vremeTrajanjaOruzja seconds after each enable, 15 by default.
		yield return new WaitForSeconds(vremeTrajanjaOruzja);
		AktivirajPartikleZaNestajanje();
		IskljuciObjekat();
	}
}
