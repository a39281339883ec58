/*
 * Lets the player grab this rigidbody with the left mouse button and drag it toward the pointer,
 * tilting it with sideways travel. When it hits objects tagged "lutka" hard enough, it damages
 * them, and it always knocks them back. Update handles the grab and release, and the shared
 * Podesavanja.dozvoljenklik flag lets only one grab run at a time. Collisions pass a 0.7 second
 * cooldown before DodeliDamageISilu runs, and they may schedule a nail launch. The parent's timer
 * is paused while the object is held.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMac : MonoBehaviour {



	public GameObject KontrolerHealth;

	Vector3 pocetnaPozicijaKlika = new Vector3 (0, 0, 0);
	Vector3 pozicijaklika = new Vector3 (0,0,0);
	Vector3 razlikaVektora = new Vector3 (0, 0, 0);
	float koeficijentSile = 8;
	float granicaRotacije;
	float pocetnaRotacijaZ = 90;
	public float koeficijentRotacije =2;
	private bool kliknutamotka = false;
	private float granicnaBrzina = 70;
	private Vector3 tempVektorZaKolajder;
	private int indeksoruzja = 0;
	public bool vatrenimac = false;
	public Transform globalVatra;
	public bool mocuga_sa_ekseri=false;
	private bool eksplodirali_ekseri=false;
	public Transform holderEkseri;

	GameObject temp;
	private bool kolizijaslutkom=false;
	public bool zvuk_udarac = false;
	public GameObject Kontroler_zvuka;
	public Transform pater_familias;

	private static bool prati_silom = true;
	private bool bool_glavni = true;
	
	private Vector3 korekcija_posle_kolizije = new Vector3(0f,0f,0f);

	public int r_b_oruzja = 5;

	void Start () {




	}
	void Update () {



		
		// A grab starts only when clicks are allowed and the pointer ray's first hit is this
		// object. The flag is then cleared, so no other press that checks it can start a grab
		// until release.
		if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit) && hit.transform == transform) {
				Podesavanja.dozvoljenklik = false;



				korekcija_posle_kolizije = Vector3.zero;

				// Only x of this point is used, as the tilt reference. With gravity off and drag
				// 5, the object hangs at the pointer instead of falling.
				pocetnaPozicijaKlika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				rigidbody.useGravity=false;
				rigidbody.drag = 5;
				kliknutamotka = true;
				
				Deaktiviraj_Tajmer_Na_Parentu();
			}


			
			
			
		} 
		if (Input.GetMouseButtonUp (0) && kliknutamotka) {
			kliknutamotka=false;
			Podesavanja.dozvoljenklik = true;
			
			rigidbody.useGravity = true;
			
			rigidbody.drag = 1;
			
			Aktiviraj_Tajmer_Na_Parentu();
		}


		if (kliknutamotka) {

			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z = 0;
			
			// Velocity is ten times the gap, set every frame: a pointer 2 units to the right gives
			// a velocity of 20 to the right.
			razlikaVektora = pozicijaklika + korekcija_posle_kolizije - transform.position - Vector3.zero;




			if(prati_silom){

				if(bool_glavni){
				rigidbody.velocity = 10*razlikaVektora;
				}
			}else{
				if(pozicijaklika.y > -15 && pozicijaklika.y > 20)
				transform.position = pozicijaklika;
			}

			// The target tilt is 90 degrees plus 2 per unit the object sits left of the click's
			// start x, so 5 units to the right gives 80. Rotating by the difference puts z
			// straight on the target.
			granicaRotacije = pocetnaRotacijaZ + koeficijentRotacije*(pocetnaPozicijaKlika.x - transform.position.x);

			if (transform.rotation.eulerAngles.z < granicaRotacije) {

						float rotacija = granicaRotacije - transform.rotation.eulerAngles.z;
						
						transform.Rotate (0,0,rotacija);
						
				} else if (transform.rotation.eulerAngles.z > granicaRotacije) {
					
						float rotacija = transform.rotation.eulerAngles.z - granicaRotacije;
					
				
						transform.Rotate (0,0,-rotacija);
				
		
				}
			
			


		}

		// Depending on the rod's z angle, the flame is flipped to face one way at local y -0.5 (90
		// to 190 degrees) or the other way at y 0.5.
		if (vatrenimac) {
			if(transform.rotation.eulerAngles.z>90 && transform.rotation.eulerAngles.z < 190)
			{
				globalVatra.transform.localEulerAngles = new Vector3(90,90,0);
				globalVatra.transform.localPosition= new Vector3(globalVatra.transform.localPosition.x,-0.5f,globalVatra.transform.localPosition.z);
			}
			else
			{

				
				globalVatra.transform.localEulerAngles = new Vector3(-90,90,0);
				globalVatra.transform.localPosition= new Vector3(globalVatra.transform.localPosition.x,0.5f,globalVatra.transform.localPosition.z);
			}

		}

	}
	IEnumerator DodajSilu(){
		
		rigidbody.AddForce (koeficijentSile * razlikaVektora * razlikaVektora.magnitude ,ForceMode.Impulse);
		
		yield return new WaitForSeconds(0.1f);
	}
	void ProveriDalJeUnutra(){
		
		
		if (transform.position.x < 30 && transform.position.x > -30 && transform.position.y <30 && transform.position.y > -30) {
			
		} else {
			
			rigidbody.useGravity=false;
			rigidbody.velocity = Vector3.zero;
			
			rigidbody.angularVelocity = Vector3.zero;
			
			
			
			transform.position = new Vector3(200,200,100);
			transform.rotation = new Quaternion(0,0,0,0);
		}
	}
	void OnCollisionEnter(Collision o){
		if (kolizijaslutkom == false && o.gameObject.CompareTag ("lutka")) {
			
			
			
			// Bounces back at 30 percent speed, so (10,0,0) becomes (-3,0,0). CekCek then blocks
			// further hits for 0.7 seconds.
			rigidbody.velocity = -0.3f * rigidbody.velocity;
			
			StartCoroutine ("CekCek");
			
			DodeliDamageISilu (o.collider, o.relativeVelocity.magnitude);
			if (mocuga_sa_ekseri && eksplodirali_ekseri == false) {
				StartCoroutine (EksplozijaEkseri ());
			}
		}
	}
	IEnumerator CekCek(){
		
		
		kolizijaslutkom = true;
		
		yield return new WaitForSeconds (.7f);
		
		kolizijaslutkom = false;
		
	}
	IEnumerator EksplozijaEkseri(){
		yield return new WaitForSeconds(5);
		
		// Nails fire only if the rod is still held after the wait. The loop walks downward because
		// each reparented nail leaves the holder and shifts the indices above it.
		if (kliknutamotka) {
			eksplodirali_ekseri=true;
			for (int i = holderEkseri.childCount - 1; i > -1; i--) {
				
				temp = holderEkseri.GetChild (i).gameObject;
				
				if (temp.gameObject.activeInHierarchy) {
					temp.transform.parent = temp.transform.parent.parent.parent;
					
					temp.collider.enabled = true;
					
					temp.rigidbody.isKinematic = false;
					temp.rigidbody.AddRelativeForce (1000 * Vector3.up);
				}

			}

		}
		
	}
	
	
	
	/// <summary>
	/// Damage needs a relative speed above 70, but the push always happens. The push is not
	/// normalized: at speed 80 with the target 1 unit away along x, the impulse is (160,0,0).
	/// </summary>
	void DodeliDamageISilu(Collider kolajder, float brzina){
		
		
		if(brzina > granicnaBrzina)
		{
			KontrolerHealth.SendMessage("Damage", r_b_oruzja);
			
			if(zvuk_udarac && EkranSettings.zvuk){
				Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
		}
		
		kolajder.rigidbody.AddForce (2* brzina * ( kolajder.transform.position - transform.position ), ForceMode.Impulse);
		
	}

	void Ubacivanje_Motke(){
		Debug.Log ("void Ubacivanje_Motke()");
		Aktiviraj_Tajmer_Na_Parentu ();
	}


	void Aktiviraj_Tajmer_Na_Parentu(){

		// The timer messages go out only while the object is still parented to pater_familias.
		if (transform.parent == pater_familias) {
						transform.parent.gameObject.SendMessage ("Aktiviraj_Tajmer");
				}
	}

	void Deaktiviraj_Tajmer_Na_Parentu(){
		if (transform.parent == pater_familias) {
				transform.parent.gameObject.SendMessage ("Deaktiviraj_Tajmer");
		}
	}

	void Zaustavi_Korutinu_i_Vrati_Eksere(){
	}
}
