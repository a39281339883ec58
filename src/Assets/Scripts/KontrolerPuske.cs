/*
 * Drives a click-and-hold weapon. A left click on the collider kolajderZaPucanje places puska 10
 * units back from the click along the line from Ragdoll, aims it, and allows firing after a
 * settling delay. While the button stays down, Update re-reads the cursor each frame, turns the
 * gun toward it and fires whenever dozvolazapucanje is set and nextFireTime has passed. Each shot
 * plays the gun child's animation, then spawns a casing, an optional explosion and a projectile
 * pushed along the gun's angle. An empty magazine starts the PromeniSarzer coroutine, and
 * releasing the button parks the gun at pozicijareset.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPuske : MonoBehaviour {

	/// <summary>
	/// Cursor position in world space with z forced to 0. It is set on the click and refreshed
	/// every frame while the gun is placed.
	/// </summary>
	Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
	public Transform kolajderZaPucanje;
	public GameObject puska;
	
	/// <summary>
	/// Offset added to the aim angle in Naciljaj and subtracted again in Opali, so the impulse
	/// direction follows the gun's rotation.
	/// </summary>
	int ugaoparametar =-90;
	Vector3 pozicijareset = new Vector3(200f, 200f, 0f);
	Quaternion nulaQuat = new Quaternion(0f, 0f, 0f, 0f);
	Vector3 nula = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Gate read by ProbajPucanje. It is cleared on click and inside the firing loop, and set again
	/// by CekajDozvoluZaPucanje, Opali and the end of PromeniSarzer.
	/// </summary>
	bool dozvolazapucanje=true;
	Vector3 rotacija = new Vector3(0f, 0f, 0f);
	float kolicnik;
	
	public float vreme_dok_namesti_oruzje =1f;
	public int preostalaMunicija = 20;
	/// <summary>
	/// Absolute Time.time threshold; the next shot may start only after it.
	/// </summary>
	private float nextFireTime = .2f;
	public float fireRate = .2f; 
	float vremedokanimacijakrene =0.001f;
	public float vreme_promenesarzera=1f;
	public int maxMunicija = 20;
	public Transform holderZaAktivnuPusku;
	public Transform Ragdoll;
	bool namestenapuska = false;
	Vector3 impuls_zametak = new Vector3(0f, 0f, 0f);
	public float randomizator_pozicija_metka= 1f;
	Vector3 temp_lok_poz_metka_i_eksplozije = new Vector3(0f, 6.12f, -0.1f);
	public Vector3 lok_pozicijametka1= new Vector3(-0.53f, 4.9f, 0.1f);
	public Vector3 lok_pozicijametka2= new Vector3(-0.53f, 4.9f, -0.1f);
	public Vector3 lok_poz_eksplozije= new Vector3(-0.53f, 4.9f, -0.1f);
	public float koef_impulsa = 200;
	public Vector3 inicijalna_rotacija_metka= new Vector3(0f, 0f, 0f);	
	public bool random_pozicija_metka = false;
	public bool jedinstven_osnovni_metak = true;
	public float vreme_izbacivanja_caure = 0.1f;
	public Vector3 lok_poz_caure = new Vector3(0f, 0f, 0f);
	public Vector3 sila_izbacivanja_caure = new Vector3(10f, -30f, 0f);
	public Vector3 razdomizer_sile_za_izbacivanje = new Vector3(5f, 5f, 0f);
	public float vreme_izbacivanja_sarzera = 0.4f;
	public Vector3 lok_poz_sarzera= new Vector3(0f, 0f, 0f);
	public Vector3 sila_izbacivanja_sarzera = new Vector3(10f, -30f, 0f);
	public Vector3 razdomizer_sile_za_izbacivanje_sarzera = new Vector3(5f, 5f, 0f);
	public float random_ugla_pucanja_metka =5f;
	/// <summary>
	/// Records whether the click was on the left of Ragdoll. RotirajPusku reads it to keep the gun
	/// mirrored on the right side.
	/// </summary>
	bool bool_s_leve_strane=false;
	
	public int broj_metaka_posle_kojih_ide_pauza = 5;
	public float pauza_u_pucanju = 1;
	public float pocetni_fire_rate = 1f;
	/// <summary>
	/// Shots counted since placing or reloading. It drives both the pause option and the
	/// acceleration option in Pucaj.
	/// </summary>
	int brojac_metaka = 1;
	
	public int r_b_oruzja = 43;
	
	// EKSPLOZIJA
	public bool bool_eksplozija = false;
	public GameObject pref_eksplozija ;
	public float vreme_kasnjenja_eksplozije;
	private GameObject eksplozija;
	
	// METAK
	GameObject metak;
	public GameObject pref_metak;
	
	// NIZ KOJI SAM NAPRAVIO SAM PRI KORISCENJU BLUNDERBUSSA 
	// KAKO BI KOD KORISCENJA BLUNDERBUSSA IZ VIE OD JEDNOG METKA UDARALO RANDOMIZOVANO PELETE
	public GameObject[] niz_pref_metaka;
 

	// CAURA
	public bool bool_caura= false;
	GameObject caura;
	public GameObject pref_caura;
	
	// SARZER
	public bool bool_sarzer = false;
	GameObject sarzer;
	public GameObject pref_sarzer;
	public GameObject temp_sarzer;

	//OKIDAC
	public bool bool_okidac = false;
	public bool bool_vrati_okidac_kad_menjas_sarzer = false;
	public Transform okidac;
	
	// RELOADING
	bool bool_menja_sarzer=false;
	
	//ZA BLUNDERBUSS	
	public bool bool_pauze_u_pucanju = false;
	
	//ZA DRUGE BLUNDERBUSS
	public bool bool_ubrzava_pucanje = false;
	public float za_koliko_ubrzava;
	
	//KOREKCIJA ROTACIJE
	
	public bool bool_rotacija_za_bazuku = false;
	public bool bool_rotacija_za_blunderbuss = false;
	
	public GameObject KontrolerHealth;
	public GameObject Misije_Glavna;

	//Zvucna podrska
	public bool pusta_zvuk_pucnja = false;
	public bool pusta_zvuk_promene_sarzera = false;
	public GameObject Kontroler_zvuka;
	public bool zvuk_loop = false;
	public AudioSource ZvukLoop;
	// Use this for initialization
	void Start () {

	}
	
	void OnEnable () {
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)&&Podesavanja.dozvoljenklik) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    		RaycastHit hit = new RaycastHit();
    		if (Physics.Raycast(ray, out hit)) {
       			// Only a hit on this particular collider places the gun; clicks on any other
       			// collider are ignored.
       			if(hit.transform == kolajderZaPucanje){
					pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					pozicijaklika.z=0;//z koordinata nam ne treba
					dozvolazapucanje = false;		
					StopCoroutine("CekajDozvoluZaPucanje");
					// Shows the held magazine again, unless a reload is hiding it.
					if(bool_sarzer&&!temp_sarzer.activeInHierarchy&&!bool_menja_sarzer){
						temp_sarzer.SetActive(true);
					}
					NamestiPusku();
				}
			}	
		}
		
		// Release clears namestenapuska, which stops the per-frame aiming and firing below, and
		// resets the trigger.
		if (Input.GetMouseButtonUp(0)){
			namestenapuska = false;
			puska.transform.position = pozicijareset;
			 rotacija = nula;
			puska.transform.rotation = nulaQuat;
			if(bool_okidac){
				okidac.localRotation =Quaternion.Euler(0f,0f,0f);	
			}
			if(zvuk_loop){
				ZvukLoop.Stop();
			}
		}
		
		
		if(namestenapuska&&Podesavanja.dozvoljenklik){
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z=0;//z koordinata nam ne treba
			RotirajPusku();
			ProbajPucanje();
		}

	}
	void NamestiPusku(){
		
		float udaljenost = 10;
		// Example: Ragdoll at (0,0) and click at (20,0) give temp (10,0), so the gun sits at
		// (10,0), 10 units back toward Ragdoll.
		Vector3 temp = (pozicijaklika-Ragdoll.position).normalized;
		temp = udaljenost*temp;
		puska.transform.position= pozicijaklika - temp;
		Naciljaj();
		brojac_metaka = 1;
		namestenapuska = true;
		StartCoroutine("CekajDozvoluZaPucanje");
		if(zvuk_loop&&EkranSettings.zvuk){
			ZvukLoop.Play();
		}
	}
	
	IEnumerator CekajDozvoluZaPucanje(){
		yield return new WaitForSeconds(vreme_dok_namesti_oruzje);
		// A reload in progress keeps the gate closed; PromeniSarzer reopens it itself.
		if(!bool_menja_sarzer){
			dozvolazapucanje=true;
		}
	}
	
	void Naciljaj(){
		if(pozicijaklika.x>Ragdoll.position.x){
			rotacija.y=180;
			// Slope from click to Ragdoll, turned to degrees by the factor 57.3. Example: Ragdoll
			// (0,0), click (10,10): slope 1, atan gives 45°, so z = -45 - 90 = -135 with y = 180.
			kolicnik =(Ragdoll.transform.position.y - pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.z=-57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane=false;
		}else{
			rotacija.y=0;
			kolicnik =(Ragdoll.transform.position.y - pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.z=57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane=true;
		}

		// Rotate applies the Euler angles on top of the gun's current rotation.
		puska.transform.Rotate(rotacija);
	}
	
	void RotirajPusku(){
		float udaljenost = (puska.transform.position-pozicijaklika).magnitude;
		// Within 0.5 units of the gun the rotation is left unchanged.
		if(udaljenost>0.5f ){
			
			// Angle from gun to cursor, plus 90°. Example: cursor straight to the right gives 0 +
			// 90 = 90.
			float ugao =( 57.3f* Mathf.Atan2 (pozicijaklika.y - puska.transform.position.y, pozicijaklika.x - puska.transform.position.x)+90);
			puska.transform.rotation = Quaternion.AngleAxis (ugao, Vector3.forward);
			// On the right side the gun is turned 180° about y to mirror it. The turn is skipped
			// when the Euler y is not 0.
			if(!bool_s_leve_strane){
					if(puska.transform.rotation.eulerAngles.y==0){
					puska.transform.Rotate(0, 180, 0);
					}
			}	
		}
	}

	void ProbajPucanje(){
		if (dozvolazapucanje ) {
			Pucaj();
		}
	}
	
	void Pucaj(){
		// Reloads only once the magazine is empty and the shot animation has finished.
		if (preostalaMunicija == 0&&!puska.transform.GetChild(0).animation.isPlaying) {
			dozvolazapucanje = false;
			if(!bool_menja_sarzer){
				StartCoroutine(PromeniSarzer());
			}
			return;
		}
		// Each pass moves nextFireTime forward by the chosen interval, so with a positive interval
		// the body runs once per call.
		while (nextFireTime < Time.time && preostalaMunicija != 0) {
			dozvolazapucanje=false;
			// Example with 5: the counter is 1 to 5 before shots one to five, so the fifth shot
			// waits fireRate + pauza_u_pucanju and the counter restarts.
			if(bool_pauze_u_pucanju&&brojac_metaka == broj_metaka_posle_kojih_ide_pauza){
				brojac_metaka =0;
				nextFireTime = fireRate+pauza_u_pucanju + Time.time;
			}else{
				// Example: pocetni 1 and step 0.08 give 0.92 s after the first shot and 0.6 s at a
				// count of 5. From a count of 10 onward the interval is fireRate.
				if(bool_ubrzava_pucanje&&brojac_metaka<10){
				nextFireTime = pocetni_fire_rate-brojac_metaka*za_koliko_ubrzava+Time.time;
				}else{
					nextFireTime = fireRate + Time.time;
				}
			}
			
			// The projectile itself comes from Opali, after the delay; ammo and the gate change
			// only then.
			StartCoroutine (CekDaAnimacijaKrenePaPucaj(vremedokanimacijakrene));
		}
	}
		
	IEnumerator CekDaAnimacijaKrenePaPucaj(float vreme){
			puska.transform.GetChild(0).animation.Play();
			// Started beside the animation so the casing delay is measured from the animation
			// start.
			StartCoroutine(CekajPaIzbaciCauru());
			yield return new WaitForSeconds (vreme);
			if(pusta_zvuk_pucnja){
				// DontRequireReceiver means a missing Puca handler raises no error.
				Kontroler_zvuka.SendMessage("Puca", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
			}
			Opali ();
		}
	
	void Opali(){
		// Ammo drops only here, after the delay, so the empty check in Pucaj sees it on a later
		// frame.
		preostalaMunicija--;
		brojac_metaka++;
		if(bool_eksplozija){
			StartCoroutine(CekajPaPustiEksploziju());
		}
		if(jedinstven_osnovni_metak){
			metak = Instantiate(pref_metak) as GameObject;
		}else{
			// Random.Range with ints excludes the upper bound, so any index of niz_pref_metaka can
			// be picked.
			int random = Random.Range(0, niz_pref_metaka.Length);
			metak = Instantiate(niz_pref_metaka[random]) as GameObject;
		}
		metak.transform.parent =puska.transform;
		metak.transform.localRotation=nulaQuat;
		metak.transform.Rotate(inicijalna_rotacija_metka);
		if(bool_rotacija_za_blunderbuss){
			// A y angle below 100 or above 300 means the gun is not mirrored.
			if(puska.transform.rotation.eulerAngles.y<100f || puska.transform.rotation.eulerAngles.y >300f){						
					metak.transform.Rotate(0f, 0f, 180f);						
			}else{				
					metak.transform.Rotate(180,0f, 0f);
			}
			metak.GetComponent<KontrolerMetkaZaBlunderBuss>().KontrolerHealth = KontrolerHealth;
			metak.GetComponent<KontrolerMetkaZaBlunderBuss>().Misije_Glavna = Misije_Glavna;
		}
		metak.rigidbody.isKinematic = false;
		metak.gameObject.SetActive(true);
		// Random spread in degrees, within ± random_ugla_pucanja_metka.
		float random_ugao= Random.Range(-random_ugla_pucanja_metka, random_ugla_pucanja_metka);
		if(puska.transform.rotation.eulerAngles.y<100f || puska.transform.rotation.eulerAngles.y >300f){
				if(random_pozicija_metka){
						temp_lok_poz_metka_i_eksplozije.x = Random.Range(lok_pozicijametka1.x - randomizator_pozicija_metka, lok_pozicijametka1.x + randomizator_pozicija_metka);
						temp_lok_poz_metka_i_eksplozije.y = lok_pozicijametka1.y;
						temp_lok_poz_metka_i_eksplozije.z = lok_pozicijametka1.z;
						metak.transform.localPosition=temp_lok_poz_metka_i_eksplozije;
				}else{
						metak.transform.localPosition=lok_pozicijametka1;
				}
				// 0.0175 converts degrees to radians. Example: z = 0 with no spread gives 90°, an
				// impulse of about (0, koef_impulsa).
				impuls_zametak.x = koef_impulsa* Mathf.Cos((puska.transform.rotation.eulerAngles.z-ugaoparametar+random_ugao)*0.0175f);
				impuls_zametak.y = koef_impulsa* Mathf.Sin((puska.transform.rotation.eulerAngles.z-ugaoparametar+random_ugao)*0.0175f);
		}else{
				if(random_pozicija_metka){
						temp_lok_poz_metka_i_eksplozije.x = Random.Range(lok_pozicijametka2.x - randomizator_pozicija_metka, lok_pozicijametka2.x + randomizator_pozicija_metka);
						temp_lok_poz_metka_i_eksplozije.y = lok_pozicijametka2.y;
						temp_lok_poz_metka_i_eksplozije.z = lok_pozicijametka2.z;
						metak.transform.localPosition=temp_lok_poz_metka_i_eksplozije;
				}else{
						metak.transform.localPosition=lok_pozicijametka2;
				}			
				// The mirrored gun flips the horizontal component, so x is negated.
				impuls_zametak.x =- koef_impulsa*Mathf.Cos((puska.transform.rotation.eulerAngles.z-ugaoparametar+random_ugao)*0.0175f);
				impuls_zametak.y =  koef_impulsa*Mathf.Sin((puska.transform.rotation.eulerAngles.z-ugaoparametar+random_ugao)*0.0175f);					
		}
		
		metak.transform.parent = holderZaAktivnuPusku.transform;
		metak.rigidbody.AddForce (impuls_zametak, ForceMode.Impulse);
		
		// Reopens the gate; nextFireTime still limits the rate.
		dozvolazapucanje = true;
	}
	
	IEnumerator PromeniSarzer(){
			// Prevents a second reload from starting and keeps CekajDozvoluZaPucanje from opening
			// the gate.
			bool_menja_sarzer = true;
			if(pusta_zvuk_promene_sarzera){
				Kontroler_zvuka.SendMessage("Menja_Sarzer", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
			}
			if(bool_okidac){
				if(bool_vrati_okidac_kad_menjas_sarzer&&puska.transform.GetChild(0).animation.isPlaying){
					puska.transform.GetChild(0).animation.Stop();
				}
				okidac.localRotation = Quaternion.Euler(0f,0f,0f);
			}
			if(bool_sarzer){
				temp_sarzer.SetActive(false);
				sarzer = Instantiate(pref_sarzer) as GameObject;
				sarzer.transform.parent=puska.transform;
				sarzer.transform.localRotation = nulaQuat;
				sarzer.transform.localPosition=lok_poz_sarzera;
				sarzer.rigidbody.isKinematic = false;
				sarzer.SetActive(true);
				Vector3 sila= sila_izbacivanja_sarzera;
				// x and y are each randomized within ± the randomizer; z keeps the base force.
				sila.x = Random.Range(sila_izbacivanja_sarzera.x - razdomizer_sile_za_izbacivanje_sarzera.x, sila_izbacivanja_sarzera.x + razdomizer_sile_za_izbacivanje_sarzera.x);
				sila.y = Random.Range(sila_izbacivanja_sarzera.y - razdomizer_sile_za_izbacivanje_sarzera.y, sila_izbacivanja_sarzera.y + razdomizer_sile_za_izbacivanje_sarzera.y);
				// Applied in the magazine's own frame, which matches the gun's while it is
				// parented to the gun.
				sarzer.rigidbody.AddRelativeForce(sila , ForceMode.Impulse);
				sarzer.transform.parent = holderZaAktivnuPusku.transform.GetChild(0);
				yield return new WaitForSeconds (vreme_izbacivanja_sarzera);
				// Ammo is refilled only after the ejection delay.
				preostalaMunicija = maxMunicija;
			}else{
				// With no magazine the field is zeroed, so the next wait is the full
				// vreme_promenesarzera.
				vreme_izbacivanja_sarzera=0;
				preostalaMunicija = maxMunicija;
			}
			
			// Example: 1 s total with a 0.4 s ejection waits a further 0.6 s, so a reload lasts 1
			// s either way.
			yield return new WaitForSeconds (vreme_promenesarzera-vreme_izbacivanja_sarzera);
			if(bool_sarzer){
				temp_sarzer.SetActive(true);
			}
			// Restarts the pause and acceleration counting after a reload.
			brojac_metaka = 1;
			bool_menja_sarzer = false;
			dozvolazapucanje = true;
		}
		
		IEnumerator CekajPaPustiEksploziju(){
			yield return new WaitForSeconds (vreme_kasnjenja_eksplozije);
			eksplozija = Instantiate(pref_eksplozija) as GameObject;
			eksplozija.transform.parent = puska.transform;
			// Neither flag rotates -90° about x, the bazuka flag alone gives 90° about y, and the
			// other flag gives -90° about y.
			if(!bool_rotacija_za_bazuku && !bool_rotacija_za_blunderbuss){
				eksplozija.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.right);
			}else if(!bool_rotacija_za_blunderbuss){
				eksplozija.transform.localRotation = Quaternion.AngleAxis(90, Vector3.up);
			}else if(bool_rotacija_za_blunderbuss){
				eksplozija.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.up);
			}
			if(!random_pozicija_metka){
			eksplozija.transform.localPosition=lok_poz_eksplozije;
			}else{
			// Reuses the position most recently randomized in Opali.
			eksplozija.transform.localPosition= temp_lok_poz_metka_i_eksplozije;//nije u Start Vector3 jer random opcija
			}
			eksplozija.transform.parent = holderZaAktivnuPusku.transform.GetChild(0);
			eksplozija.SetActive(true);
		}
		
		IEnumerator CekajPaIzbaciCauru(){
			// The delay always runs; bool_caura decides only afterwards whether a casing appears.
			yield return new WaitForSeconds (vreme_izbacivanja_caure);
			if(bool_caura){
				caura = Instantiate(pref_caura) as GameObject;
				caura.transform.parent=puska.transform;
				caura.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.forward);
				caura.transform.localPosition=lok_poz_caure;
				caura.rigidbody.isKinematic = false;
				caura.SetActive(true);
				Vector3 sila= sila_izbacivanja_caure;
				sila.x = Random.Range(sila_izbacivanja_caure.x - razdomizer_sile_za_izbacivanje.x, sila_izbacivanja_caure.x + razdomizer_sile_za_izbacivanje.x);
				sila.y = Random.Range(sila_izbacivanja_caure.y - razdomizer_sile_za_izbacivanje.y, sila_izbacivanja_caure.y + razdomizer_sile_za_izbacivanje.y);
				caura.rigidbody.AddRelativeForce(sila , ForceMode.Impulse);
				// Moved under the holder's first child so it no longer follows the gun.
				caura.transform.parent = holderZaAktivnuPusku.transform.GetChild(0);
			}
		}
}
