/*
 * A draggable spiked rod with the same grab, tilt, damage and timer logic as the mace. A hard hit
 * on a "lutka" launches its nails if the rod is still held six seconds later. Fifteen seconds
 * after that, the nails are put back from layouts cached in Start. Impact and launch sounds are
 * sent to Kontroler_zvuka, and a 0.5 second gate keeps impact sounds apart.
 */
using UnityEngine;
using System.Collections;

public class KontrolerSpikyRod : MonoBehaviour {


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

	public bool mocuga_sa_ekseri=false;
	private bool eksplodirali_ekseri=false;
	public Transform holderEkseri;

	GameObject temp;
	private Vector3[] niz_lok_pozicija_eksera;
	private float[] niz_lok_rotacije_po_z_eksera;
	private Transform[] niz_eksera;
	public Transform pater_familias;
	private bool kolizijaslutkom=false;
	public bool bool_zvuk_udarca_kontrola;
	public bool zvuk_udarca = false;
	public GameObject Kontroler_zvuka;
	public bool zvuk_lansiranja_eksera = false;

	private static bool prati_silom = true;
	private bool bool_glavni = true;
	
	private Vector3 korekcija_posle_kolizije = new Vector3(0f,0f,0f);

	private bool prvi_start = true;

	public int r_b_oruzja = 36;

	/// <summary>
	/// Caches each nail's Transform, local position and local z angle. This must happen while every
	/// nail is still a child of the holder, because launching reparents them.
	/// </summary>
	void Start () {
		niz_lok_pozicija_eksera = new Vector3[holderEkseri.childCount];
		niz_lok_rotacije_po_z_eksera = new float[holderEkseri.childCount];
		niz_eksera = new Transform[holderEkseri.childCount];
		for (int i=holderEkseri.childCount -1; i > -1; i--) {
				
						niz_eksera [i] = holderEkseri.GetChild (i);
						niz_lok_pozicija_eksera [i] = holderEkseri.GetChild (i).transform.localPosition;
						niz_lok_rotacije_po_z_eksera [i] = holderEkseri.GetChild (i).transform.localRotation.eulerAngles.z;
				}
		
		
	}

	/// <summary>
	/// The first OnEnable is skipped because Unity calls it before Start, when the caches are still
	/// empty. Later enables cancel a pending launch and restore the nails.
	/// </summary>
	void OnEnable(){
		if (prvi_start == false) {
						Zaustavi_Korutinu_i_Vrati_Eksere ();
				} else {
						prvi_start = false;
				}
	}

	void Update () {



		
		if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit) && hit.transform == transform) {
				Podesavanja.dozvoljenklik = false;



				korekcija_posle_kolizije = Vector3.zero;

				pocetnaPozicijaKlika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				rigidbody.useGravity=false;
				rigidbody.drag = 5;
				kliknutamotka = true;
				// A new grab reopens the sound gate at once, and stops any pending reopen so it
				// cannot fire late.
				bool_zvuk_udarca_kontrola = true;
				StopCoroutine("Cekaj_dozvolu_za_bool_udarac");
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
			
			razlikaVektora = pozicijaklika + korekcija_posle_kolizije - transform.position - Vector3.zero;

			if(prati_silom){
				if(bool_glavni && rigidbody.isKinematic == false){
			rigidbody.velocity = 10*razlikaVektora;
				}
			}else{
				if(pozicijaklika.y > -15 && pozicijaklika.y > 20)
				transform.position = pozicijaklika;
			}

			
			granicaRotacije = pocetnaRotacijaZ + koeficijentRotacije*(pocetnaPozicijaKlika.x - transform.position.x);
			
			if (transform.rotation.eulerAngles.z < granicaRotacije) {
				
				float rotacija = granicaRotacije - transform.rotation.eulerAngles.z;
				
				transform.Rotate (0,0,rotacija);
				
			} else if (transform.rotation.eulerAngles.z > granicaRotacije) {
				
				float rotacija = transform.rotation.eulerAngles.z - granicaRotacije;
				
				
				transform.Rotate (0,0,-rotacija);
				
				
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
			if (kolizijaslutkom==false && o.gameObject.CompareTag ("lutka")) {
				// Besides the cooldown, this path needs the rod's own speed to be above 150. Below
				// that, only the held-rod sound check further down can run.
				if(rigidbody.velocity.magnitude > 150){

						rigidbody.velocity = -0.3f * rigidbody.velocity;
				
						Collider lutka = o.collider;
				
						StartCoroutine ("CekCek");
				
						DodeliDamageISilu (lutka, o.relativeVelocity.magnitude);

						if(mocuga_sa_ekseri && eksplodirali_ekseri == false){

							// The flag is set before the wait, so later hits cannot queue a second
							// launch until Vraca_Eksere_Na_Mesto clears it.
							eksplodirali_ekseri = true;
							StartCoroutine("EksplozijaEkseri");
						}
						// This sound plays only when the rod is not held; the block after the if
						// covers the held case, even for slow hits and during the cooldown.
						if(kliknutamotka==false && bool_zvuk_udarca_kontrola && o.gameObject.CompareTag("lutka") && zvuk_lansiranja_eksera==true && EkranSettings.zvuk)
						{
							bool_zvuk_udarca_kontrola = false;
							StartCoroutine("Cekaj_dozvolu_za_bool_udarac");
							Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			//else ako ga motka udari, daj skoro isti zvuk
		if(kliknutamotka && bool_zvuk_udarca_kontrola && o.gameObject.CompareTag("lutka") && zvuk_lansiranja_eksera==true && EkranSettings.zvuk)
		{
			bool_zvuk_udarca_kontrola = false;
			StartCoroutine("Cekaj_dozvolu_za_bool_udarac");
			Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	IEnumerator CekCek(){


		
		kolizijaslutkom = true;
		
		yield return new WaitForSeconds (.5f);
		
		kolizijaslutkom = false;
		
	}
	
	/// <summary>
	/// After six seconds, nails launch only if the rod is held, using the same downward walk as the
	/// mace. Either way, the nails are restored fifteen seconds later, 21 seconds after the hit.
	/// </summary>
	IEnumerator EksplozijaEkseri(){
		yield return new WaitForSeconds(6);
		
		if (kliknutamotka) {
			//ispaljivanje eksera
			for (int i = holderEkseri.childCount - 1; i > -1; i--) {

					temp = holderEkseri.GetChild (i).gameObject;

					if (temp.gameObject.activeInHierarchy) {
						temp.transform.parent = temp.transform.parent.parent.parent;
						
						temp.collider.enabled = true;
						
						temp.rigidbody.isKinematic = false;
						temp.rigidbody.AddRelativeForce (1000 * Vector3.up);
						}
					
				
						// This check sits outside the active test and depends only on the index,
						// so with 30 children "Bacanje" is sent for indices 29 down to 26, four
						// times.
						if(zvuk_lansiranja_eksera==true && EkranSettings.zvuk && i > 25){
			
								Kontroler_zvuka.SendMessage("Bacanje",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
									}
			}

		}
		
		yield return new WaitForSeconds(15);
		Vraca_Eksere_Na_Mesto ();
	}


	/// <summary>
	/// Works from the cached array, not the holder's children, because launched nails no longer sit
	/// under the holder. x and y rotation are reset to zero, and only z is restored.
	/// </summary>
	void Vraca_Eksere_Na_Mesto(){
		for (int i=niz_eksera.Length -1; i > -1; i--) {
			niz_eksera [i].parent = holderEkseri;
			niz_eksera [i].localPosition = niz_lok_pozicija_eksera[i];
			niz_eksera [i].localRotation = Quaternion.Euler(0,0,niz_lok_rotacije_po_z_eksera[i]);
			
			
			
			niz_eksera [i].collider.enabled = false;
			
			niz_eksera [i].rigidbody.isKinematic = true;
			
			
			niz_eksera [i].gameObject.SetActive(true);
		}
		
		eksplodirali_ekseri=false;
		

	}

	/// <summary>
	/// Stopping by name works because the launch is started with a string name.
	/// </summary>
	void Zaustavi_Korutinu_i_Vrati_Eksere(){
		StopCoroutine ("EksplozijaEkseri");
		Vraca_Eksere_Na_Mesto ();
	}
	
	
	
	void DodeliDamageISilu(Collider kolajder, float brzina){
		
		
		if(brzina > granicnaBrzina)
		{
			KontrolerHealth.SendMessage("Damage",r_b_oruzja);
			
			if(zvuk_udarca && EkranSettings.zvuk){
				Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
		}
		
		kolajder.rigidbody.AddForce (2* brzina * ( kolajder.transform.position - transform.position ), ForceMode.Impulse);
		
	}

	/// <summary>
	/// Reopens the impact-sound gate after 0.5 seconds.
	/// </summary>
	IEnumerator Cekaj_dozvolu_za_bool_udarac(){
		yield return new WaitForSeconds(.5f);
		bool_zvuk_udarca_kontrola = true;
	}

	/// <summary>
	/// Resumes the parent's timer, and cancels and restores any nail launch in progress.
	/// </summary>
	void Ubacivanje_Motke(){
		Aktiviraj_Tajmer_Na_Parentu ();
		Zaustavi_Korutinu_i_Vrati_Eksere ();
	}

	void Aktiviraj_Tajmer_Na_Parentu(){
		
		if (transform.parent == pater_familias) {
			transform.parent.gameObject.SendMessage ("Aktiviraj_Tajmer");
		}
	}
	
	void Deaktiviraj_Tajmer_Na_Parentu(){
		if (transform.parent == pater_familias) {
			transform.parent.gameObject.SendMessage ("Deaktiviraj_Tajmer");
		}
	}
}
