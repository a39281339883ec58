/*
 * Lets the player hold the left mouse button on one chosen collider to aim and fire a gun that
 * shoots physics bullets. A press whose raycast lands on kolajderZaPucanje places the gun on the
 * line from Ragdoll to the cursor and starts a timer. While the button stays down, Update turns
 * the gun toward the cursor and calls ProbajPucanje every frame, and release moves the gun to
 * pozicijareset. Firing is gated by dozvolazapucanje and nextFireTime and spends
 * preostalaMunicija; at zero, PromeniSarzer reloads. Shells, flashes and bullets are spawned under
 * puska and then reparented to holderZaAktivnuPusku, so they no longer follow the gun.
 */
using UnityEngine;
using System.Collections;

public class KontrolerFreezeGun : MonoBehaviour {
	
	Vector3 pozicijaklika = new Vector3(0,0,0);
	public Transform kolajderZaPucanje;
	/// <summary>
	/// Angle offset in degrees: Naciljaj adds it to the aim angle, and Opali subtracts it again
	/// before turning the gun's z angle into the bullet's direction.
	/// </summary>
	int ugaoparametar = -90;
	Vector3 pozicijareset = new Vector3(200,200,0);
	float kolicnik;
	public GameObject puska;
	Quaternion nulaQuat = new Quaternion(0,0,0,0);
	Vector3 nula = new Vector3(0,0,0);
	bool dozvolazapucanje=true;
	Vector3 rotacija = new Vector3(0,0,0);
	
	
	public Transform holderZaAktivnuPusku;
	public float vreme_dok_namesti_oruzje = 1;
	public int preostalaMunicija = 20;
	/// <summary>
	/// Time.time after which Pucaj may start the next shot; each shot pushes it forward by the
	/// current delay.
	/// </summary>
	float nextFireTime = .2f;
	public float fireRate = .2f;
	/// <summary>
	/// Delay between starting the gun's child animation and spawning the bullet in
	/// CekDaAnimacijaKrenePaPucaj.
	/// </summary>
	float vremedokanimacijakrene = 0.001f;
	public float vreme_promenesarzera = 1;
	public int maxMunicija = 20;
	/// <summary>
	/// True from a press on the shooting collider until the button is released; Update aims and
	/// fires only while it is set.
	/// </summary>
	bool namestenapuska;
	public Transform Ragdoll;
	
	
	Vector3 impuls_zametak = new Vector3(0,0,0);
	public Vector3 inicijalna_rotacija_metka;
	/// <summary>
	/// Set by Naciljaj: true when the click was at or left of Ragdoll; RotirajPusku reads it to
	/// keep the y-flip for right-side aiming.
	/// </summary>
	bool bool_s_leve_strane;
	public bool random_pozicija_metka;
	public float randomizator_pozicija_metka = 1;
	/// <summary>
	/// Shared scratch position: Opali writes the randomized bullet spot here, and
	/// CekajPaPustiEksploziju later reads it for the flash.
	/// </summary>
	Vector3 temp_lok_poz_metka_i_eksplozije = new Vector3(0,6.12f,-0.1f);
	public Vector3 lok_pozicijametka1 = new Vector3(-0.53f,4.9f,0.1f);
	public Vector3 lok_pozicijametka2 = new Vector3(-0.53f,4.9f,-0.1f);
	public Vector3 lok_poz_eksplozije = new Vector3(-0.53f,4.9f,-0.1f);
	public float koef_impulsa = 200;
	public bool bool_eksplozija;
	GameObject eksplozija;
	public GameObject pref_eksplozija;
	GameObject metak;
	public GameObject pref_metak;
	public bool jedinstven_osnovni_metak = true;
	public GameObject[] niz_pref_metaka;
	
	public bool bool_caura;
	public float vreme_izbacivanja_caure = 0.1f;
	GameObject caura;
	public GameObject pref_caura;
	public Vector3 lok_poz_caure = new Vector3(0,0,0);
	public Vector3 sila_izbacivanja_caure = new Vector3(10,-30,0);
	public Vector3 razdomizer_sile_za_izbacivanje = new Vector3(5,5,0);
	
	public bool bool_sarzer;
	public float vreme_izbacivanja_sarzera = 0.4f;
	GameObject sarzer;
	public GameObject pref_sarzer;
	public GameObject temp_sarzer;
	public Vector3 lok_poz_sarzera = new Vector3(0,0,0);
	public Vector3 sila_izbacivanja_sarzera = new Vector3(10,-30,0);
	public Vector3 razdomizer_sile_za_izbacivanje_sarzera = new Vector3(5,5,0);
	
	public bool bool_okidac;
	public bool bool_vrati_okidac_kad_menjas_sarzer;
	public Transform okidac;
	bool bool_menja_sarzer;
	
	
	public bool bool_pauze_u_pucanju;
	public bool bool_ubrzava_pucanje;
	public float random_ugla_pucanja_metka = 5;
	public int broj_metaka_posle_kojih_ide_pauza = 5;
	/// <summary>
	/// Shots counted since the last pause, press or reload, starting at 1; Opali increments it, and
	/// the pause and speed-up rules in Pucaj read it.
	/// </summary>
	int brojac_metaka = 1;
	public float pauza_u_pucanju = 1;
	public float za_koliko_ubrzava;
	public float vreme_kasnjenja_eksplozije;
	public float pocetni_fire_rate = 1;
	
	public GameObject KontrolerHealth;
	public bool bool_rotacija_za_bazuku;
	public bool bool_rotacija_za_blunderbuss;
	public int r_b_oruzja = 130;
	
	public bool zvuk_pucnja;
	public GameObject Kontroler_zvuka;

	/// <summary>
	/// Freeze-cycle state shared by every KontrolerFreezeMetka bullet: 0 allows a freeze, while 1
	/// and 2 mark the two hits that follow one.
	/// </summary>
	public static int int_upravo_zaledjen = 0;

	void Start () {
	}
	
	void OnEnable(){
	}
	void Update () {
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik){
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a click whose ray first hits the shooting collider arms the gun; the clicked
			// point is flattened to z = 0.
			if(Physics.Raycast(ray,out hit) && (hit.transform == kolajderZaPucanje)){
				pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				pozicijaklika = new Vector3(pozicijaklika.x,pozicijaklika.y,0);
				
				// Firing stays blocked until the restarted CekajDozvoluZaPucanje timer runs out;
				// stopping the old timer first keeps an earlier click's timer from enabling fire
				// early.
				dozvolazapucanje = false;
				StopCoroutine("CekajDozvoluZaPucanje");
				
				// Shows the held magazine again unless a reload is running, because PromeniSarzer
				// hides it and shows it itself when done.
				if(bool_sarzer == true && temp_sarzer.activeInHierarchy==false && bool_menja_sarzer == false){
					temp_sarzer.SetActive(true);
				}
				NamestiPusku();
			}
		}
		// Release parks the gun at pozicijareset and resets rotacija, the gun's rotation and the
		// trigger's local rotation before the next press aims again.
		if(Input.GetMouseButtonUp(0)){
			namestenapuska = false;
			puska.transform.position = pozicijareset;
			rotacija = nula;
			puska.transform.rotation = nulaQuat;
			if(bool_okidac==true){
				okidac.localRotation = Quaternion.Euler(0,0,0);
			}
		}
		if(namestenapuska==true && Podesavanja.dozvoljenklik){
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika = new Vector3(pozicijaklika.x,pozicijaklika.y,0);
			
			RotirajPusku();
			
			ProbajPucanje();
		}		
	}
	
	/// <summary>
	/// Puts the gun 10 units back from the click, along the line from Ragdoll through the click.
	/// Example: with Ragdoll at (0,0,0) and a click at (20,0,0), the unit direction is (1,0,0) and
	/// the gun lands at (10,0,0). It then aims, resets the shot count, arms the gun and starts the
	/// firing timer.
	/// </summary>
	void NamestiPusku(){
		
		float udaljenost_od_ragdolla_na_pravoj_od_kursora = 10;//metara
		
		Vector3 pomeraj_u_pravcu_kursora;
		
		pomeraj_u_pravcu_kursora = udaljenost_od_ragdolla_na_pravoj_od_kursora*(pozicijaklika - Ragdoll.position).normalized;
		
		puska.transform.position = pozicijaklika - pomeraj_u_pravcu_kursora;
		
		Naciljaj();
		brojac_metaka = 1;
		namestenapuska = true;
		StartCoroutine("CekajDozvoluZaPucanje");
		
	}
	/// <summary>
	/// Enables firing after vreme_dok_namesti_oruzje seconds, but not during a reload;
	/// PromeniSarzer re-enables firing itself at its end.
	/// </summary>
	IEnumerator CekajDozvoluZaPucanje(){
		yield return new WaitForSeconds(vreme_dok_namesti_oruzje);
		if(!bool_menja_sarzer){
			dozvolazapucanje=true;
		}
	}
	
	
	/// <summary>
	/// Turns the gun by the slope angle from Ragdoll to the click, where 57.3 converts radians to
	/// degrees; clicks right of Ragdoll get a 180 degree y-flip and a negated angle. Example:
	/// Ragdoll at (0,0) and a click at (10,10) give slope 1 and 45 degrees, so z = -45 + (-90) =
	/// -135 with y = 180. Transform.Rotate adds this to the gun's current rotation.
	/// </summary>
	void Naciljaj(){
		if(pozicijaklika.x > Ragdoll.position.x){
			rotacija.y = 180;
			kolicnik = (Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x-pozicijaklika.x);
			rotacija.z = -57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane = false;
		}
		else{
			rotacija.y = 0;	
			kolicnik = (Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x-pozicijaklika.x);
			rotacija.z = 57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane = true;
		}
		puska.transform.Rotate(rotacija);
	}
	
	/// <summary>
	/// Points the gun at the cursor using atan2 in degrees plus 90; within 0.5 units of the pivot
	/// the rotation is left as it was. AngleAxis drops the y-flip, so for right-side aiming the
	/// flip is applied again when y reads 0.
	/// </summary>
	void RotirajPusku(){
		
		float razdaljina = (puska.transform.position - pozicijaklika).magnitude;
		
		if(razdaljina > 0.5f){
			
			float angle = 57.3f * Mathf.Atan2(pozicijaklika.y-puska.transform.position.y, pozicijaklika.x-puska.transform.position.x) + 90;
			puska.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			if(!bool_s_leve_strane){
				if(puska.transform.rotation.eulerAngles.y == 0){
					puska.transform.Rotate(0,180,0);
				}
			}
		}
	}
	
	void ProbajPucanje(){
		if(dozvolazapucanje){
			Pucaj();	
		}
		
	}
	/// <summary>
	/// Reloads only once the magazine is empty and the gun's child animation has stopped.
	/// Otherwise, once nextFireTime has passed, it sets the next allowed time and starts one shot.
	/// With non-negative delays, the new nextFireTime is not before Time.time, so the loop body
	/// runs once per call.
	/// </summary>
	void Pucaj(){
		if(preostalaMunicija == 0 && !puska.transform.GetChild(0).animation.isPlaying){
			dozvolazapucanje = false;
			if(!bool_menja_sarzer){
					
				StartCoroutine(PromeniSarzer());
			}
		}
		else{
			while(nextFireTime < Time.time && preostalaMunicija != 0){
				dozvolazapucanje = false;
				
				// Pause rule with a limit of 5: the count reads 1 to 4 on the first four shots. On
				// the fifth it equals 5, is reset to 0, and that shot is followed by fireRate +
				// pauza_u_pucanju; Opali then raises the count to 1 for the next cycle.
				if(bool_pauze_u_pucanju==true && brojac_metaka == broj_metaka_posle_kojih_ide_pauza){
					brojac_metaka = 0;
					nextFireTime =  fireRate+pauza_u_pucanju + Time.time;	
				}
				else if(bool_ubrzava_pucanje==true && brojac_metaka<10){
					nextFireTime = pocetni_fire_rate-brojac_metaka*za_koliko_ubrzava+Time.time;
				}
				else{
					nextFireTime = fireRate + Time.time;
				}
				StartCoroutine(CekDaAnimacijaKrenePaPucaj(vremedokanimacijakrene));
			}
		}
	}
	
	/// <summary>
	/// Plays the gun animation and schedules the shell ejection at once; after the given delay it
	/// sends the sound message (no receiver needed) and fires.
	/// </summary>
	IEnumerator CekDaAnimacijaKrenePaPucaj(float vreme){
		puska.transform.GetChild(0).animation.Play();
		StartCoroutine(CekajPaIzbaciCauru());
		yield return new WaitForSeconds(vreme);
		
		if(zvuk_pucnja == true && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Puca", r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		
		Opali();
	}
	/// <summary>
	/// Spends one round and counts it, then spawns a bullet from the single prefab or a random pick
	/// from niz_pref_metaka. It places and rotates the bullet in the gun's local space, detaches it
	/// and pushes it with an impulse. Restoring dozvolazapucanje here lets the next Pucaj call fire
	/// once nextFireTime passes.
	/// </summary>
	void Opali(){
		preostalaMunicija--;
		brojac_metaka++;
		if(bool_eksplozija == true){
			StartCoroutine(CekajPaPustiEksploziju());
			
		}
		
		if(jedinstven_osnovni_metak == true){
			metak = Instantiate(pref_metak) as GameObject;
		}
		else{
			int r = Random.Range(0,niz_pref_metaka.Length);
			metak = Instantiate(niz_pref_metaka[r]) as GameObject;
		}
		// Parenting first makes the localRotation and localPosition set below relative to the gun.
		metak.transform.parent = puska.transform;
		metak.transform.localRotation = nulaQuat;
		metak.transform.Rotate(inicijalna_rotacija_metka);
		
		if(bool_rotacija_za_blunderbuss == true){
			// A y Euler angle below 100 or above 300 is treated as the unflipped gun; otherwise it
			// is the 180 degree flip used for right-side aiming.
			if(puska.transform.rotation.eulerAngles.y<100 || puska.transform.rotation.eulerAngles.y>300){
				metak.transform.Rotate(0,0,180);
			}
			else{
				metak.transform.Rotate(180,0,0);
			}
			metak.GetComponent<KontrolerMetkaZaBlunderBuss>().KontrolerHealth = KontrolerHealth;	
		}
			
		metak.rigidbody.isKinematic = false;
		metak.gameObject.SetActive(true);
		
		// Spread in degrees, uniform within plus or minus random_ugla_pucanja_metka.
		float rendomizator_ugla = Random.Range(-random_ugla_pucanja_metka, random_ugla_pucanja_metka);
		
		if(puska.transform.rotation.eulerAngles.y<100 || puska.transform.rotation.eulerAngles.y>300){//levo
			if(random_pozicija_metka == true){
				temp_lok_poz_metka_i_eksplozije.x = Random.Range(lok_pozicijametka1.x-randomizator_pozicija_metka,lok_pozicijametka1.x+randomizator_pozicija_metka);
				temp_lok_poz_metka_i_eksplozije.y = lok_pozicijametka1.y;
				temp_lok_poz_metka_i_eksplozije.z = lok_pozicijametka1.z;
				metak.transform.localPosition = temp_lok_poz_metka_i_eksplozije;
			}
			else{
				metak.transform.localPosition = lok_pozicijametka1;	
			}
			
			// Subtracting ugaoparametar (-90) adds 90 degrees back, and 0.0175 turns degrees into
			// radians. Example: gun z of 0 and no spread give 90 degrees, so the impulse is about
			// (0, koef_impulsa).
			impuls_zametak.x = koef_impulsa*Mathf.Cos((puska.transform.rotation.eulerAngles.z-ugaoparametar+rendomizator_ugla)*0.0175f);
			impuls_zametak.y = koef_impulsa*Mathf.Sin((puska.transform.rotation.eulerAngles.z-ugaoparametar+rendomizator_ugla)*0.0175f);
		}
		else{//desno
			if(random_pozicija_metka == true){
				temp_lok_poz_metka_i_eksplozije.x = Random.Range(lok_pozicijametka2.x-randomizator_pozicija_metka,lok_pozicijametka2.x+randomizator_pozicija_metka);
				temp_lok_poz_metka_i_eksplozije.y = lok_pozicijametka2.y;
				temp_lok_poz_metka_i_eksplozije.z = lok_pozicijametka2.z;
				metak.transform.localPosition = temp_lok_poz_metka_i_eksplozije;	
			}
			else{
				metak.transform.localPosition = lok_pozicijametka2;	
			}
			
			// For the flipped gun, the x part of the impulse is negated.
			impuls_zametak.x = -koef_impulsa*Mathf.Cos((puska.transform.rotation.eulerAngles.z-ugaoparametar+rendomizator_ugla)*0.0175f);
			impuls_zametak.y = koef_impulsa*Mathf.Sin((puska.transform.rotation.eulerAngles.z-ugaoparametar+rendomizator_ugla)*0.0175f);
		}
		
		
		// Detaching before the impulse keeps the bullet where it is in the world but stops it from
		// moving with the gun.
		metak.transform.parent = holderZaAktivnuPusku.transform;
		metak.rigidbody.AddForce(impuls_zametak, ForceMode.Impulse);
		
		dozvolazapucanje=true;
	}
	/// <summary>
	/// Reload: bool_menja_sarzer stops CekajDozvoluZaPucanje and Update from re-enabling fire or
	/// the held magazine. With a magazine, a physics copy is thrown out, ammo refills after
	/// vreme_izbacivanja_sarzera, and fire returns after vreme_promenesarzera in total. For
	/// example, 0.4 and 1 give a refill at 0.4 s and fire at 1 s.
	/// </summary>
	IEnumerator PromeniSarzer(){
		bool_menja_sarzer = true;
		if(bool_okidac==true){
			if(bool_vrati_okidac_kad_menjas_sarzer == true){
				if(puska.transform.GetChild(0).animation.isPlaying==true){
					puska.transform.GetChild(0).animation.Stop();
				}	
			}
			okidac.localRotation = Quaternion.Euler(0,0,0);
		}
		if(bool_sarzer == true){
			
			
			temp_sarzer.SetActive(false);
			
			sarzer = Instantiate(pref_sarzer) as GameObject;
			sarzer.transform.parent = puska.transform;
			sarzer.transform.localRotation = nulaQuat;
			sarzer.transform.localPosition = lok_poz_sarzera;
			sarzer.rigidbody.isKinematic = false;
			sarzer.SetActive(true);
			Vector3 sila = sila_izbacivanja_sarzera;
			// Only x and y of the eject force are randomized, within plus or minus the randomizer;
			// z keeps its set value, and AddRelativeForce applies the force in the magazine's own
			// axes.
			sila.x = Random.Range(sila_izbacivanja_sarzera.x-razdomizer_sile_za_izbacivanje_sarzera.x, sila_izbacivanja_sarzera.x+razdomizer_sile_za_izbacivanje_sarzera.x);
			sila.y = Random.Range(sila_izbacivanja_sarzera.y-razdomizer_sile_za_izbacivanje_sarzera.y, sila_izbacivanja_sarzera.y+razdomizer_sile_za_izbacivanje_sarzera.y);
			
			sarzer.rigidbody.AddRelativeForce(sila,ForceMode.Impulse);
			
			sarzer.transform.parent = holderZaAktivnuPusku.transform.GetChild(0);
			
			yield return new WaitForSeconds(vreme_izbacivanja_sarzera);
			preostalaMunicija = maxMunicija;
		}
		else{
			// Without a magazine, the field itself is set to zero, so ammo refills at once and the
			// whole vreme_promenesarzera is waited below.
			vreme_izbacivanja_sarzera = 0;
			preostalaMunicija=maxMunicija;
		}
		yield return new WaitForSeconds(vreme_promenesarzera-vreme_izbacivanja_sarzera);
		if(bool_sarzer == true){
			temp_sarzer.SetActive(true);
		}
		brojac_metaka = 1;
		bool_menja_sarzer = false;
		dozvolazapucanje = true;
	}
	/// <summary>
	/// After vreme_kasnjenja_eksplozije, spawns the flash. With neither rotation flag it turns -90
	/// degrees about x, with the bazooka flag alone 90 about y, and with the blunderbuss flag -90
	/// about y. With random positions it reuses the spot Opali last wrote.
	/// </summary>
	IEnumerator CekajPaPustiEksploziju(){
		yield return new WaitForSeconds(vreme_kasnjenja_eksplozije);
		eksplozija = Instantiate(pref_eksplozija) as GameObject;
		eksplozija.transform.parent = puska.transform;
		if(bool_rotacija_za_bazuku == false && bool_rotacija_za_blunderbuss==false){
			eksplozija.transform.localRotation = Quaternion.AngleAxis(-90,Vector3.right);
		}
		else if(bool_rotacija_za_blunderbuss==false){
			eksplozija.transform.localRotation = Quaternion.AngleAxis(90,Vector3.up);
		}
		else if(bool_rotacija_za_blunderbuss==true){
			eksplozija.transform.localRotation = Quaternion.AngleAxis(-90,Vector3.up);
		}
		if(random_pozicija_metka == false){
			eksplozija.transform.localPosition = lok_poz_eksplozije;
		}
		else{
			eksplozija.transform.localPosition = temp_lok_poz_metka_i_eksplozije;
		}
		// Moving the flash under the holder's first child keeps it where it was placed while the
		// gun moves on.
		eksplozija.transform.parent = holderZaAktivnuPusku.transform.GetChild(0);
		eksplozija.SetActive(true);
	}
	/// <summary>
	/// After vreme_izbacivanja_caure, and only if bool_caura is set, throws a casing from
	/// lok_poz_caure with a randomized local impulse, in the same way PromeniSarzer throws the
	/// magazine.
	/// </summary>
	IEnumerator CekajPaIzbaciCauru(){
		yield return new WaitForSeconds(vreme_izbacivanja_caure);
		if(bool_caura==true){
			caura = Instantiate(pref_caura) as GameObject;
			caura.transform.parent = puska.transform;
			caura.transform.localRotation = Quaternion.AngleAxis(-90,Vector3.forward);
			caura.transform.localPosition = lok_poz_caure;
			caura.rigidbody.isKinematic = false;
			caura.SetActive(true);
			
			
			Vector3 sila = sila_izbacivanja_caure;
			sila.x = Random.Range(sila_izbacivanja_caure.x-razdomizer_sile_za_izbacivanje.x, sila_izbacivanja_caure.x+razdomizer_sile_za_izbacivanje.x);
			sila.y = Random.Range(sila_izbacivanja_caure.y-razdomizer_sile_za_izbacivanje.y, sila_izbacivanja_caure.y+razdomizer_sile_za_izbacivanje.y);
			
			caura.rigidbody.AddRelativeForce(sila,ForceMode.Impulse);
			
			caura.transform.parent = holderZaAktivnuPusku.transform.GetChild(0);
		}
	}
}
