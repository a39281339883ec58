/*
 * Runs a click-and-hold weapon aimed between Ragdoll and the cursor. A press on kolajderZaPucanje
 * places plamenobacac and aims it. It then starts CekajDozvoluZaPucanje, which opens the
 * dozvolazapucanje gate after a delay. While the button is held, each frame turns the weapon
 * toward the cursor and fires projectiles at fireRate until preostalaMunicija reaches zero. At
 * zero, PromeniSarzer shrinks the flame particles, refills the ammo and grows them back, with
 * bool_menja_sarzer keeping the delay coroutine from reopening the gate. Release parks the weapon
 * at pozicijareset, hides the particles and stops the sound.
 */
using UnityEngine;
using System.Collections;



public class KontrolerPistoljNavodu : MonoBehaviour {

	public Transform kolajderZaPucanje;
	private Vector3 pozicijaklika=new Vector3(0,0,0);
	private int ugaoparametar=-90; //zbog prespajanja puske
	/// <summary>
	/// Where the weapon is moved when the button is released.
	/// </summary>
	private Vector3 pozicijareset= new Vector3(200,200,0);
	private Quaternion nulaQuat=new Quaternion(0,0,0,0);
	private Vector3 nula=new Vector3(0,0,0);

	private bool dozvolazapucanje=true;

	private Vector3 rotacija=new Vector3(0,0,0);

	public int preostalaMunicija=20;

	/// <summary>
	/// Compared with Time.time in Pucaj to space shots fireRate seconds apart.
	/// </summary>
	private float nextFireTime=0.2f;
	public float fireRate=0.2f;

	public float vreme_dok_namesti_oruzje=1;
	private float vremedokanimacijakrene=0.001f;

	//for the gun
	public GameObject plamenobacac;
	private float kolicnik;

	public Transform holderZaAktivnuPusku;

	public Transform Ragdoll;

	private bool namestenaplamenobacac=false;
	public Vector3 inicijalna_rotacija_metka;

	public int maxMunicija=20;
	private bool testiranje=true;
	private bool testiranje2=true;

	private Vector3 lokalna_pozicija_partikala=new Vector3(0,0,0);
	private Quaternion lokalna_rotacija_partikala=new Quaternion(0,0,0,0);

	private GameObject metak;
	public GameObject pref_metak;
	private Vector3 impuls_zametak=new Vector3(0,0,0);
	public int koef_impulsa=1000;
	public Vector3 lok_pozicijametka1=new Vector3(-0.53f,4.9f,0.1f);
	public Vector3 lok_pozicijametka2=new Vector3(-0.53f,4.9f,-0.1f);

	public float random_ugla_pucanja_metka=5;

	public Transform tatko_za_partikle;
	public GameObject kapljice;

	private bool bool_s_leve_strane;

	private bool bool_menja_sarzer=false;

	public GameObject Partikli_Vatra;

	public float vreme_kasnjenja_eksplozije;

	public float vreme_smanjivanja_plamena=2;
	public int br_ciklusa_za_smanjivanje_partikala;
	private float pom_brzina_partikala;
	public float vreme_promenesarzera=1;
	private float domet_Plamenobacaca=40;
	public int br_ciklusa_za_povecanje_partikala;
	public float vreme_povecanja_plamena=1;
	public float pocetna_brzina_partikala_vatre=50;
	public float pocetna_velicina_partikala_vatre=2.36f;

	public bool zvuk_bool;
	public AudioSource Zvuk_Vode;
	public AudioSource Zvuk_Vode_pocetak;
	private float pocetna_jacina_zvuka;
	private float razlika_zvuka=0.05f;
	void Start () {
	}
	
	void OnEnable () {
	}
	
	
	void Update () {
		if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik) {
			Ray ray =  Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				if (hit.transform == kolajderZaPucanje){
					pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					pozicijaklika.z=0;
					dozvolazapucanje=false;
					// Stopping by string name works only because the coroutine is started by
					// string. It cancels the delay left from an earlier press so that this press's
					// timer decides when firing is allowed.
					StopCoroutine ("CekajDozvoluZaPucanje");
					NamestiPusku();
					// Once the first release has cleared testiranje2, each press restores the
					// particle pose recorded on that release.
					if(testiranje && !testiranje2){
						Partikli_Vatra.transform.localPosition=lokalna_pozicija_partikala;
						Partikli_Vatra.transform.localRotation=lokalna_rotacija_partikala;
					}
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			if(testiranje && !testiranje2){
				Partikli_Vatra.transform.GetChild(0).particleSystem.Stop();
				Partikli_Vatra.transform.GetChild(1).particleSystem.Stop();
			}else if(testiranje2){
				lokalna_rotacija_partikala=Partikli_Vatra.transform.localRotation;
		    	lokalna_pozicija_partikala=Partikli_Vatra.transform.localPosition;
				testiranje2=false;
			}
			namestenaplamenobacac=false;
			StopCoroutine ("PovecajPlamen");
			plamenobacac.transform.position=pozicijareset;
			rotacija=nula;
		    plamenobacac.transform.rotation=nulaQuat;
			Partikli_Vatra.SetActive(false);
			Partikli_Vatra.transform.parent.gameObject.SetActive(false);
			if(zvuk_bool){
				Zvuk_Vode.volume=0;
				Zvuk_Vode.Stop();
			}
		}
		// Runs every frame while the button is held after a valid press.
		if(namestenaplamenobacac && Podesavanja.dozvoljenklik){
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z=0;
			RotirajPusku();
			ProbajPucanje();
		}
	}
	
	private void NamestiPusku(){
		float poluprecnik=10;
		// Moves the weapon back from the click by 10 units toward Ragdoll. With Ragdoll at (0,0)
		// and a click at (30,0), Vektor is (10,0) and the weapon sits at (20,0).
		Vector3 Vektor=poluprecnik*(pozicijaklika-Ragdoll.position).normalized;
		plamenobacac.transform.position=pozicijaklika-Vektor;
		Partikli_Vatra.transform.parent.gameObject.SetActive(true);
		Naciljaj();
		namestenaplamenobacac=true;
		StartCoroutine ("CekajDozvoluZaPucanje");
		
	}
	private IEnumerator CekajDozvoluZaPucanje(){
		
		yield return new WaitForSeconds(vreme_dok_namesti_oruzje);
		if(!bool_menja_sarzer){
			dozvolazapucanje=true;
		}
	}
	/// <summary>
	/// kolicnik is the slope from Ragdoll to the click, and Atan turns it into degrees. A click to
	/// the right flips Y by 180 and negates the angle, so a click level with Ragdoll gives z = 0 +
	/// ugaoparametar. Rotate adds to the current rotation, which release resets.
	/// </summary>
	private void Naciljaj(){
		if (pozicijaklika.x>Ragdoll.position.x) {
			rotacija.y=180;
			kolicnik=(Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x-pozicijaklika.x);
			rotacija.z = -57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane=false;
		}else{
			rotacija.y=0;
			kolicnik=(Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x-pozicijaklika.x);
			rotacija.z = 57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			bool_s_leve_strane=true;
		}
		// startRotation takes radians, so 0.017453292 turns the degree value into radians.
		kapljice.particleSystem.startRotation=0.017453292f*(rotacija.z-180);
		plamenobacac.transform.Rotate(rotacija);
	}
	void RotirajPusku(){
		float temp=(plamenobacac.transform.position-pozicijaklika).magnitude;
		// Within 0.5 units of the weapon the direction to the cursor is unstable, so the last
		// rotation is kept.
		if(temp>0.5f){
			float angle = 57.3f * Mathf.Atan2(pozicijaklika.y - plamenobacac.transform.position.y,
			                                  pozicijaklika.x - plamenobacac.transform.position.x) + 90f;
			plamenobacac.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			// AngleAxis leaves euler Y at 0, so a weapon aimed to the right is flipped back to 180
			// here.
			if(!bool_s_leve_strane){
				if(plamenobacac.transform.rotation.eulerAngles.y==0){
					plamenobacac.transform.Rotate(0,180,0);
				}
			}
		}
		
	}

	
	void ProbajPucanje(){
		if (dozvolazapucanje) {
			Pucaj ();
		}
	}
	void Pucaj(){
		// With no ammo left, firing is closed, and a reload starts only if one is not already
		// running.
		if (preostalaMunicija == 0) {
			dozvolazapucanje=false;
			if(!bool_menja_sarzer){
				StartCoroutine(PromeniSarzer());
			}
			return;
		}
		
		// Setting nextFireTime into the future ends the loop after one pass, so each call starts
		// at most one shot.
		while (nextFireTime<Time.time && preostalaMunicija!=0) {
			dozvolazapucanje=false;
			nextFireTime = fireRate + Time.time;
			StartCoroutine(CekDaAnimacijaKrenePaPucaj(vremedokanimacijakrene)); 
		}
	}
	private IEnumerator CekDaAnimacijaKrenePaPucaj(float vreme){
		// On the first shot after a press, the particles are inactive, so the flame grows in from
		// small.
		if(Partikli_Vatra.activeInHierarchy==false){
			StartCoroutine("PovecajPlamen");
		}
		yield return new WaitForSeconds(vreme);
		Opali();
	}
	private void Opali(){
		// Ammo is spent even when the weapon is out of range and no projectile is made.
		preostalaMunicija--;
		
		float d1=(Ragdoll.position-plamenobacac.transform.position).magnitude;
		if (d1<domet_Plamenobacaca) {
			metak=Instantiate(pref_metak) as GameObject;
			// The projectile is first parented to the weapon so that its local position and
			// rotation are set in weapon space. It is then moved under holderZaAktivnuPusku, so it
			// keeps its world pose but no longer follows the weapon.
			metak.transform.parent=plamenobacac.transform;
			metak.transform.localRotation=nulaQuat;
			metak.transform.Rotate(inicijalna_rotacija_metka);
			metak.rigidbody.isKinematic=false;
			// An euler Y below 100 or above 300 counts as unflipped (about 0), and anything else
			// as flipped (about 180), which negates the impulse's x. Subtracting ugaoparametar
			// adds 90 degrees, so z = 0 gives an impulse of about (0, koef_impulsa).
			if (plamenobacac.transform.rotation.eulerAngles.y<100 || plamenobacac.transform.rotation.eulerAngles.y>300) {
				metak.transform.localPosition=lok_pozicijametka1;
				impuls_zametak.x=koef_impulsa*Mathf.Cos((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
				impuls_zametak.y=koef_impulsa*Mathf.Sin((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
				
			}else{
				
				metak.transform.localPosition=lok_pozicijametka2;
				impuls_zametak.x=-koef_impulsa*Mathf.Cos((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
				impuls_zametak.y=koef_impulsa*Mathf.Sin((plamenobacac.transform.rotation.eulerAngles.z-ugaoparametar)*0.0175f);
			}
			metak.transform.parent=holderZaAktivnuPusku.transform;
			metak.rigidbody.AddForce(impuls_zametak, ForceMode.Impulse);
		}
		dozvolazapucanje=true;
	}

	
	private IEnumerator PromeniSarzer(){
		bool_menja_sarzer=true;
		// Each step takes away size/(1.3·n), so the whole shrink is size/1.3. Starting at 2.36
		// with n = 10, that is 0.1815 per step and about 1.815 in total, and the growth afterward
		// adds the same back. Both step times divide by br_ciklusa_za_smanjivanje_partikala.
		float temp__=pocetna_velicina_partikala_vatre/(1.3f*br_ciklusa_za_smanjivanje_partikala);
		float vreme_ciklusa_smanjivanje=vreme_smanjivanja_plamena/br_ciklusa_za_smanjivanje_partikala;
		float vreme_ciklusa_povecanje=vreme_povecanja_plamena/br_ciklusa_za_smanjivanje_partikala;
		for(int i=0;i<br_ciklusa_za_smanjivanje_partikala;i++){
			Partikli_Vatra.transform.GetChild(0).particleSystem.startSize-=temp__;
			Partikli_Vatra.transform.GetChild(1).particleSystem.startSize-=temp__;
			if(zvuk_bool && EkranSettings.zvuk && Zvuk_Vode.volume>pocetna_jacina_zvuka){
				Zvuk_Vode.volume-=razlika_zvuka;
			}
			yield return new WaitForSeconds(vreme_ciklusa_smanjivanje);
		}
		
		// The ammo is refilled before the pause, but firing stays closed until the end of the
		// coroutine.
		preostalaMunicija=maxMunicija;
		yield return new WaitForSeconds(vreme_promenesarzera);
		for(int i=0;i<br_ciklusa_za_smanjivanje_partikala;i++){
			Partikli_Vatra.transform.GetChild(0).particleSystem.startSize+=temp__;
			Partikli_Vatra.transform.GetChild(1).particleSystem.startSize+=temp__;
			if(zvuk_bool && EkranSettings.zvuk && Zvuk_Vode.volume<1){
				Zvuk_Vode.volume+=razlika_zvuka;
			}
			yield return new WaitForSeconds(vreme_ciklusa_povecanje);
		}
		bool_menja_sarzer=false;
		dozvolazapucanje=true;
	}

	private IEnumerator PovecajPlamen(){

		// The flame restarts from 0.1, so after n steps it reaches 0.1 + size/1.3, about 1.915 for
		// 2.36. It grows at half the speed of the reload regrowth interval.
		Partikli_Vatra.transform.GetChild(0).particleSystem.startSize=0.1f;
		Partikli_Vatra.transform.GetChild(1).particleSystem.startSize=0.1f;
		float temp__=pocetna_velicina_partikala_vatre/(1.3f*br_ciklusa_za_smanjivanje_partikala);
		float vreme_ciklusa_povecanje=0.5f*vreme_povecanja_plamena/br_ciklusa_za_smanjivanje_partikala;
		Partikli_Vatra.transform.GetChild(0).particleSystem.Clear();
		Partikli_Vatra.transform.GetChild(1).particleSystem.Clear();
		Partikli_Vatra.SetActive(true);
		for(int i=0;i<br_ciklusa_za_smanjivanje_partikala;i++){
			Partikli_Vatra.transform.GetChild(0).particleSystem.startSize+=temp__;
			Partikli_Vatra.transform.GetChild(1).particleSystem.startSize+=temp__;
			if (zvuk_bool && EkranSettings.zvuk) {
				// A silent source starts at pocetna_jacina_zvuka. Otherwise the volume rises 0.05
				// per step until it reaches 1.
				if (!Zvuk_Vode.isPlaying) {
					Zvuk_Vode.volume=pocetna_jacina_zvuka;
					Zvuk_Vode.Play ();
				} else if(Zvuk_Vode.volume<1) {
					Zvuk_Vode.volume+=razlika_zvuka;
				}
			}
			yield return new WaitForSeconds(vreme_ciklusa_povecanje);
		}
	}
}
