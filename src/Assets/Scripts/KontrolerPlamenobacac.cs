/*
 * Drives a mouse-aimed flamethrower. A click on kolajderZaPucanje places the weapon between the
 * click and the Ragdoll and aims it. While the button is held, it follows the cursor and fires.
 * Each shot passes through Pucaj, then CekDaAnimacijaKrenePaPucaj, then Opali, uses one unit of
 * ammo and launches a projectile only when the Ragdoll is within range. At zero ammo,
 * PromeniSarzer shrinks the fire and sound, refills, then grows them back. Update and the
 * coroutines share the dozvolazapucanje and bool_menja_sarzer flags, and releasing the button
 * resets pose, particles and sound.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPlamenobacac : MonoBehaviour {

	Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
	public Transform kolajderZaPucanje;
	public GameObject plamenobacac;
	
	/// <summary>
	/// Angle offset added to the aim angle in Naciljaj and subtracted again in Opali when the
	/// impulse direction is rebuilt from the weapon's z rotation.
	/// </summary>
	int ugaoparametar =-90;
	/// <summary>
	/// Position the weapon is moved to when the mouse button is released.
	/// </summary>
	Vector3 pozicijareset = new Vector3(200f, 200f, 0f);
	Quaternion nulaQuat = new Quaternion(0f, 0f, 0f, 0f);
	Vector3 nula = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Firing gate: closed while the weapon is being placed, between a scheduled shot and Opali,
	/// and for the whole reload.
	/// </summary>
	bool dozvolazapucanje=true;
	Vector3 rotacija = new Vector3(0f, 0f, 0f);
	float kolicnik;
	
	public float vreme_dok_namesti_oruzje =1f;
	public int preostalaMunicija = 20;
	/// <summary>
	/// Pucaj schedules a shot only once Time.time has passed this value.
	/// </summary>
	private float nextFireTime = .2f;
	public float fireRate = .2f; 
	float vremedokanimacijakrene =0.001f;
	public float vreme_promenesarzera=1f;
	public int maxMunicija = 20;
	public Transform holderZaAktivnuPusku;
	public Transform Ragdoll;
	bool namestenaplamenobacac = false;
	Vector3 impuls_zametak = new Vector3(0f, 0f, 0f);
	public int koef_impulsa = 1000;
	public Vector3 lok_pozicijametka1= new Vector3(-0.53f, 4.9f, 0.1f);
	public Vector3 lok_pozicijametka2= new Vector3(-0.53f, 4.9f, -0.1f);
	public Vector3 inicijalna_rotacija_metka= new Vector3(0f, 0f, 0f);	
	public float random_ugla_pucanja_metka =5f;
	bool bool_s_leve_strane=false;
	/// <summary>
	/// Projectiles spawn only while the Ragdoll-to-weapon distance is below this, but ammo is spent
	/// either way.
	/// </summary>
	private float domet_Plamenobacaca = 40f;
	
	public float vreme_smanjivanja_plamena=2f;
	public float vreme_povecanja_plamena=1f;
	GameObject metak;
	public GameObject pref_metak;
	bool bool_menja_sarzer=false;
	
	public GameObject Partikli_Vatra;
	public float pocetna_brzina_partikala_vatre=50f;
	public float pocetna_velicina_partikala_vatre=2.36f;
	
	public float vreme_kasnjenja_eksplozije=0f;
	
	public int br_ciklusa_za_smanjivanje_partikala;
	public int br_ciklusa_za_povecanje_partikala;
	private float pocetna_jacina_zvuka =0.05f;
	private float razlika_zvuka =0.005f;
	private float pom_brzina_partikala = 0;
	public bool zvuk_pucanja;
	public AudioSource ZvukPucanja;
	
	void Start () {

	}
	
	void OnEnable () {
	}

	void Update () {
		// A press counts only when clicks are allowed in Podesavanja and the ray hits the
		// designated collider.
		if (Input.GetMouseButtonDown(0)&&Podesavanja.dozvoljenklik) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    		RaycastHit hit = new RaycastHit();
    		if (Physics.Raycast(ray, out hit)) {
       			if(hit.transform == kolajderZaPucanje){
					pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					pozicijaklika.z=0;//z koordinata nam ne treba
					dozvolazapucanje = false;		
					// Stops any unlock still pending from an earlier click so it cannot open the
					// gate early; NamestiPusku starts a fresh delay.
					StopCoroutine("CekajDozvoluZaPucanje");	
					NamestiPusku();
				}
			}	
		}
		
		if (Input.GetMouseButtonUp(0)){
			namestenaplamenobacac = false;
			// Halts the flame ramp-up so a later press restarts it from the small initial size.
			StopCoroutine("PovecajPlamen");
			plamenobacac.transform.position = pozicijareset;
			 rotacija = nula;
			plamenobacac.transform.rotation = nulaQuat;
			Partikli_Vatra.SetActive(false);
			Partikli_Vatra.transform.parent.gameObject.SetActive(false);
			if(zvuk_pucanja){
				ZvukPucanja.volume = pocetna_jacina_zvuka;
				ZvukPucanja.Stop();
			}
		}
			

		// Each frame while placed, the cursor is re-read and the weapon turns toward it before a
		// shot is attempted.
		if(namestenaplamenobacac&&Podesavanja.dozvoljenklik){
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z=0;//z koordinata nam ne treba
			RotirajPusku();
			ProbajPucanje();
		}

	}
	/// <summary>
	/// Puts the weapon 10 units back from the click toward the Ragdoll, e.g. Ragdoll (0,0) and
	/// click (20,0) give the position (10,0).
	/// </summary>
	void NamestiPusku(){
		float udaljenost = 10;
		Vector3 temp = (pozicijaklika-Ragdoll.position).normalized;
		temp = udaljenost*temp;
		plamenobacac.transform.position= pozicijaklika - temp;
		Partikli_Vatra.transform.parent.gameObject.SetActive(true);
		Naciljaj();
		namestenaplamenobacac = true;
		StartCoroutine("CekajDozvoluZaPucanje");
	}
	
	IEnumerator CekajDozvoluZaPucanje(){
		yield return new WaitForSeconds(vreme_dok_namesti_oruzje);
		// During a reload the gate stays closed; PromeniSarzer reopens it itself.
		if(!bool_menja_sarzer){
			dozvolazapucanje=true;
		}
	}
	
	/// <summary>
	/// 57.3 converts radians to degrees. A click to the right at the Ragdoll's height gives
	/// kolicnik 0, so the rotation is y 180 and z -90, applied relative to the current rotation.
	/// </summary>
	void Naciljaj(){
		if(pozicijaklika.x>Ragdoll.position.x){
			rotacija.y=180;
			kolicnik =(Ragdoll.transform.position.y - pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.z=-57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane=false;
		}else{
			rotacija.y=0;
			kolicnik =(Ragdoll.transform.position.y - pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.z=57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane=true;
		}

		plamenobacac.transform.Rotate(rotacija);
	}
	
	/// <summary>
	/// Within 0.5 units of the cursor the rotation is left unchanged. A cursor straight above gives
	/// Atan2 of 90 degrees, so the angle is 180.
	/// </summary>
	void RotirajPusku(){
		float udaljenost = (plamenobacac.transform.position-pozicijaklika).magnitude;
		if(udaljenost>0.5f ){			
			float ugao =( 57.3f* Mathf.Atan2 (pozicijaklika.y - plamenobacac.transform.position.y, pozicijaklika.x - plamenobacac.transform.position.x)+90);
			plamenobacac.transform.rotation = Quaternion.AngleAxis (ugao, Vector3.forward);
			// When aiming to the right, the weapon is mirrored around y if its euler y reads 0.
			if(!bool_s_leve_strane){
					if(plamenobacac.transform.rotation.eulerAngles.y==0){
					plamenobacac.transform.Rotate(0, 180, 0);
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
		// An empty magazine closes the gate and starts the reload only if one is not already
		// running.
		if (preostalaMunicija == 0) {
			dozvolazapucanje = false;
			if(!bool_menja_sarzer){
				StartCoroutine(PromeniSarzer());
			}
			return;
		}
		// With a positive fireRate the body runs at most once per call, because nextFireTime is
		// pushed past Time.time.
		while (nextFireTime < Time.time && preostalaMunicija != 0) {
			dozvolazapucanje=false;
			nextFireTime = fireRate + Time.time;
			StartCoroutine (CekDaAnimacijaKrenePaPucaj(vremedokanimacijakrene));
		}
	}
		
		IEnumerator CekDaAnimacijaKrenePaPucaj(float vreme){
			// The flame grows only when the particles are inactive, which is the case after a
			// release deactivates them.
			if(!Partikli_Vatra.activeInHierarchy){
				StartCoroutine("PovecajPlamen");
			}
			yield return new WaitForSeconds (vreme);
			Opali ();
		}
	
		void Opali(){
			preostalaMunicija--;
			if((Ragdoll.transform.position - plamenobacac.transform.position).magnitude<domet_Plamenobacaca)
			{
			metak = Instantiate(pref_metak) as GameObject;
			metak.transform.parent =plamenobacac.transform;
			metak.transform.localRotation=nulaQuat;
			metak.transform.Rotate(inicijalna_rotacija_metka);
			metak.rigidbody.isKinematic = false;
			// A euler y below 100 or above 300 counts as unmirrored and uses the first muzzle
			// offset. 0.0175 converts degrees to radians. A z of 0 gives 90 degrees, so with
			// koef_impulsa 1000 the impulse is about (0,1000).
			if(plamenobacac.transform.rotation.eulerAngles.y<100f || plamenobacac.transform.rotation.eulerAngles.y >300f){
				metak.transform.localPosition=lok_pozicijametka1;
				impuls_zametak.x = koef_impulsa* Mathf.Cos((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
				impuls_zametak.y = koef_impulsa* Mathf.Sin((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
			}else{
				metak.transform.localPosition=lok_pozicijametka2;
				impuls_zametak.x =- koef_impulsa*Mathf.Cos((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
				impuls_zametak.y =  koef_impulsa*Mathf.Sin((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);					
			}
			// The projectile is reparented only after its local position is set, so it spawns at
			// the muzzle and then stops following the weapon.
			metak.transform.parent = holderZaAktivnuPusku.transform;
			metak.rigidbody.AddForce (impuls_zametak, ForceMode.Impulse);
			}
			dozvolazapucanje = true;
		}
		
		/// <summary>
		/// With speed 50, size 2.36 and 10 cycles, each step takes off 5 of speed and about 0.18 of
		/// size. The second loop adds back the same amounts, so the values end where they began.
		/// </summary>
		IEnumerator PromeniSarzer(){
			bool_menja_sarzer = true;
			float temp_= pocetna_brzina_partikala_vatre/br_ciklusa_za_smanjivanje_partikala;
			float temp__= pocetna_velicina_partikala_vatre/(1.3f*br_ciklusa_za_smanjivanje_partikala);
			float vreme_ciklusa_smanjivanje = vreme_smanjivanja_plamena/br_ciklusa_za_smanjivanje_partikala;		
			float vreme_ciklusa_povecanje = vreme_povecanja_plamena/br_ciklusa_za_smanjivanje_partikala;
			 
			for (int i=0; i< br_ciklusa_za_smanjivanje_partikala ; i++ ){
				Partikli_Vatra.particleSystem.startSize -= temp__;
				Partikli_Vatra.particleSystem.startSpeed -= temp_;
				if(zvuk_pucanja&&EkranSettings.zvuk&&ZvukPucanja.volume>pocetna_jacina_zvuka){
					ZvukPucanja.volume-=razlika_zvuka;
				}
				yield return new WaitForSeconds (vreme_ciklusa_smanjivanje);
			}
			
			// The ammo refills mid-reload, but firing stays blocked until the end, where both
			// flags are restored.
			preostalaMunicija = maxMunicija;

			yield return new WaitForSeconds (vreme_promenesarzera);
			
			for (int i=0; i< br_ciklusa_za_smanjivanje_partikala ; i++ ){
				Partikli_Vatra.particleSystem.startSize += temp__;
				Partikli_Vatra.particleSystem.startSpeed += temp_;
				if(zvuk_pucanja&&EkranSettings.zvuk&&ZvukPucanja.volume<1f){
					ZvukPucanja.volume+=razlika_zvuka;
				}
					yield return new WaitForSeconds (vreme_ciklusa_povecanje);
			}
			bool_menja_sarzer = false;
			dozvolazapucanje = true;
		}
		 /// <summary>
		 /// Restarts the flame from a small fixed size and zero speed and grows it over 1.5 times
		 /// vreme_povecanja_plamena. It starts the sound at its base volume if silent, otherwise it
		 /// raises the volume toward 1.
		 /// </summary>
		 IEnumerator PovecajPlamen(){
			Partikli_Vatra.particleSystem.startSize = 0.5446144f;
			Partikli_Vatra.particleSystem.startSpeed = 0;
			float temp_= pocetna_brzina_partikala_vatre/br_ciklusa_za_smanjivanje_partikala;
			float temp__= pocetna_velicina_partikala_vatre/(1.3f*br_ciklusa_za_smanjivanje_partikala);
			float vreme_ciklusa_povecanje = 1.5f*vreme_povecanja_plamena/br_ciklusa_za_smanjivanje_partikala;
			Partikli_Vatra.particleSystem.Clear();
			Partikli_Vatra.SetActive(true);		
			for (int i=0; i< br_ciklusa_za_smanjivanje_partikala ; i++ ){
				Partikli_Vatra.particleSystem.startSize += temp__;
				Partikli_Vatra.particleSystem.startSpeed += temp_;
				if(zvuk_pucanja&&EkranSettings.zvuk){
					if(!ZvukPucanja.isPlaying){
						ZvukPucanja.volume = pocetna_jacina_zvuka;
						ZvukPucanja.Play();
					}else if(ZvukPucanja.volume<1f){
						ZvukPucanja.volume+=razlika_zvuka;
					}
				}
				yield return new WaitForSeconds (vreme_ciklusa_povecanje);
			}
		 }
}
