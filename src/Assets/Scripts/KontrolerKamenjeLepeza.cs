/*
 * Turns a press, drag and release on one collider into launches of projectiles taken in turn from
 * the nizLepeza pool. A press over kolajderZaPucanje picks the next inactive element and places it
 * at the click point. While the button is held, that element follows the cursor. On release, the
 * drag vector and timing choose a launch direction, which Ispali applies as a velocity-change
 * force. indeksLepeze is the shared cursor. NadjiOdgovarajuciIndeks must succeed before
 * NamestiLepezu, the drag step or Ispali touch the element it points at.
 */
using UnityEngine;
using System.Collections;

public class KontrolerKamenjeLepeza : MonoBehaviour {

	public Transform kolajderZaPucanje;
	public Transform[] nizLepeza;
	public Transform paterFamilias;
	private Vector3 pozicijaklika= new Vector3(0,0,0);
	/// <summary>
	/// Starts at -1 so the first increment in NadjiOdgovarajuciIndeks lands on element 0.
	/// </summary>
	private int indeksLepeze = -1;
	private float vremeKlika;
	/// <summary>
	/// A release within this many seconds of the press, with a drag shorter than
	/// granicaRazlikeVektora, counts as a tap aimed at Ragdoll.
	/// </summary>
	private float vremeRazlikeKlikaIBacanja = 0.15f;
	public bool namestenalepeza;
	private bool daLiPostojiMaxbrojAktivnih = true;
	private Vector3 pocetnaPozKlika = new Vector3(0,0,0);
	private Vector3 krajnjaPozKlika = new Vector3(0,0,0);
	private Vector3 smerIspaljivanja = new Vector3(0,0,0);
	private float granicaRazlikeVektora = 2f;
	public Transform Ragdoll;
	public bool upgradeovana ;
	public bool bool_podesiugao;
	public float pocetniugao;
	public int indeks_koplja_upgradeovanog1 = 5; //KOPLJA
	public int indeks_koplja_upgradeovanog2 = 13;
	public int indeks_koplja_upgradeovanog3 = 21;
	public bool bool_upgradeovano_koplje;
	/// <summary>
	/// While false, Update ignores all input. Ispali clears it for upgraded elements 5 and 11, and
	/// CekajPosleUpgradeovane or OnEnable sets it back.
	/// </summary>
	private bool dozvoljen_klik = true;
	public bool vremenski_ograniceno_ispaljivanje;
	public float minimalno_vreme_nakon_jednog_ispaljivanja = 0.1f;
	public float koeficijent_manji = 2f;
	public float koeficijent_veci = 4f;
	public bool zvuk_bacanja;
	public GameObject Kontroler_zvuka;
	public int r_b_oruzja = 6;

	private void OnEnable(){
		dozvoljen_klik = true;
	}

	void Start () {
	
	}

	void Update () {

		if(dozvoljen_klik){

		// Press, release and hold sit in one if/else-if chain, so a single frame runs only one of
		// them.
		if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik && !namestenalepeza) { 
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				if(hit.transform == kolajderZaPucanje){
				pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Zeroing z keeps the start, end and drag vectors in the z = 0 plane.
				pozicijaklika.z = 0;
					pocetnaPozKlika = pozicijaklika;
					if(NadjiOdgovarajuciIndeks()){
						// With time-limited firing, a press that comes too soon after the last one
						// places nothing, but indeksLepeze has already moved on.
						if(!vremenski_ograniceno_ispaljivanje){
							NamestiLepezu();								
							vremeKlika = Time.time;
							namestenalepeza = true;
						}
						else if(Time.time - vremeKlika > minimalno_vreme_nakon_jednog_ispaljivanja){
							NamestiLepezu();
							vremeKlika = Time.time;
							namestenalepeza = true;
						}
					}
					else //Ako nema odgovarajuceg aktivnog stanja
					{
					}
				}
			}
		}
		
		else if (Input.GetMouseButtonUp(0)) {
			if(namestenalepeza){
				namestenalepeza = false;
				krajnjaPozKlika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				krajnjaPozKlika.z = 0;
				smerIspaljivanja = krajnjaPozKlika - pocetnaPozKlika;
				float pom = smerIspaljivanja.magnitude;
				// For example, a 0.1 s release with drag length 1 is a tap and aims from the
				// release point to Ragdoll. Drag length 3 gives mode 3. Length 0 or 0.3 after the
				// window gives mode 2, a fixed downward shot.
				if((Time.time < vremeKlika + vremeRazlikeKlikaIBacanja) && pom < granicaRazlikeVektora){
					NaciljajSaam(krajnjaPozKlika , new Vector3(Ragdoll.transform.position.x, Ragdoll.transform.position.y, Ragdoll.transform.position.z),1);
				}
				else if(pom == 0){
					NaciljajSaam(pozicijaklika, krajnjaPozKlika, 2);
				}				
				else if(pom < 0.5){
					NaciljajSaam(pozicijaklika, krajnjaPozKlika, 2);
				}				
				else{
				NaciljajSaam(pocetnaPozKlika, krajnjaPozKlika, 3);
				}
				
				Ispali();	
				
			}
			else //Ako nismo namestili nista za lansiranje
			{
				
			}
		}
		
		else
		{
		if(!upgradeovana){
			// namestenalepeza is tested first, so the array is never indexed while indeksLepeze is
			// still -1. The element follows the cursor only while it is non-kinematic, or, for
			// upgraded 5 and 11, until KontrolerLepeza reports a collision.
			if(namestenalepeza && !nizLepeza[indeksLepeze].rigidbody.isKinematic)
				VuciLepezuPoEkranu();
		}
		else{
			if(indeksLepeze == 5 || indeksLepeze == 11){
				if(namestenalepeza && !nizLepeza[indeksLepeze].GetComponent<KontrolerLepeza>().kolizijabool)
					VuciLepezuPoEkranu();
			}
			else{
				if(namestenalepeza && !nizLepeza[indeksLepeze].rigidbody.isKinematic)
					VuciLepezuPoEkranu();
			}
		}
			
		}
		}//ovde zavrsava if(dozvoljen_klik)

		
	}
	
	
	/// <summary>
	/// Mode 1 keeps the raw difference, so a longer distance gives a stronger launch. Mode 3 fixes
	/// the length at 50. Any other mode gives (0,-20,0).
	/// </summary>
	private void NaciljajSaam(Vector3 pozicija1, Vector3 pozicija2, int mod)
	{	
		if(mod == 1)
			smerIspaljivanja = pozicija2 - pozicija1;
		else if(mod == 3)
			smerIspaljivanja = (pozicija2 - pozicija1).normalized*50f;
		else
			smerIspaljivanja = new Vector3(0,-20,0);
	}
	
	private void VuciLepezuPoEkranu()
	{
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z = 0;
			nizLepeza[indeksLepeze].transform.position = pozicijaklika;
	}
	
	/// <summary>
	/// When bool_podesiugao is set, NamestiLepezu left the element inactive, so it is rotated
	/// before being shown here. Upgraded elements 5 and 11 handle their own launch through the
	/// Ispaljena message and block input for 2 s.
	/// </summary>
	private void Ispali()
	{
		if(bool_podesiugao){
		RotirajZaOdgovarajuciUgao(smerIspaljivanja);
			nizLepeza[indeksLepeze].gameObject.SetActive(true);}
		if(upgradeovana){
			if(indeksLepeze == 5 || indeksLepeze == 11){
				dozvoljen_klik = false;
				nizLepeza[indeksLepeze].SendMessage("Ispaljena",smerIspaljivanja);
			    StartCoroutine(CekajPosleUpgradeovane());
				
			}
			else
			nizLepeza[indeksLepeze].rigidbody.AddForce(smerIspaljivanja*koeficijent_manji ,ForceMode.VelocityChange);
		}
		else{
			if(bool_upgradeovano_koplje && (indeksLepeze == indeks_koplja_upgradeovanog1 || indeksLepeze == indeks_koplja_upgradeovanog2 || indeksLepeze == indeks_koplja_upgradeovanog3))
				{
				nizLepeza[indeksLepeze].rigidbody.AddForce(smerIspaljivanja*koeficijent_veci ,ForceMode.VelocityChange);
				// Children 3 and 4 are read before NadjiOdgovarajuciIndeks moves the index; they
				// serve as spawn points for up to two extra copies. Each copy launches only if a
				// free element is found.
				Vector3 poz1 = new Vector3(nizLepeza[indeksLepeze].transform.GetChild(3).position.x,nizLepeza[indeksLepeze].transform.GetChild(3).position.y,0);
				Vector3 poz2 = new Vector3(nizLepeza[indeksLepeze].transform.GetChild(4).position.x,nizLepeza[indeksLepeze].transform.GetChild(4).position.y,0);
				if(NadjiOdgovarajuciIndeks()){
					NamestiLepezu();
					RotirajZaOdgovarajuciUgao(smerIspaljivanja);
					nizLepeza[indeksLepeze].transform.position = new Vector3(poz1.x,poz1.y,poz1.z);
					nizLepeza[indeksLepeze].gameObject.SetActive(true);
					nizLepeza[indeksLepeze].rigidbody.AddForce(smerIspaljivanja*koeficijent_veci ,ForceMode.VelocityChange);
				}
				if(NadjiOdgovarajuciIndeks()){
					NamestiLepezu();
					RotirajZaOdgovarajuciUgao(smerIspaljivanja);
					nizLepeza[indeksLepeze].transform.position = new Vector3(poz2.x,poz2.y,poz2.z);
					nizLepeza[indeksLepeze].gameObject.SetActive(true);
					nizLepeza[indeksLepeze].rigidbody.AddForce(smerIspaljivanja*koeficijent_veci ,ForceMode.VelocityChange);
				}
			}
			else
				nizLepeza[indeksLepeze].rigidbody.AddForce(smerIspaljivanja*koeficijent_manji ,ForceMode.VelocityChange);
		}
		
		if(zvuk_bacanja && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Bacanje", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Deactivating before moving means reactivation runs the element's OnEnable handlers again at
	/// the new position.
	/// </summary>
	private void NamestiLepezu()
	{
				nizLepeza[indeksLepeze].transform.parent = paterFamilias;
				nizLepeza[indeksLepeze].gameObject.SetActive(false);
				nizLepeza[indeksLepeze].transform.position = pozicijaklika;
				if(!bool_podesiugao)
				nizLepeza[indeksLepeze].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Advances one step with wrap-around, then scans at most Length elements for the first
	/// inactive one. For example, with Length 4, a start of 2 and elements 2 and 3 active, p goes
	/// 2→3→0, i = 2, and the result is true with index 0. If every element is active, i reaches
	/// Length and the result is false.
	/// </summary>
	private bool NadjiOdgovarajuciIndeks()
	{
		indeksLepeze++;
			if(indeksLepeze == nizLepeza.Length)
				indeksLepeze = 0;
			int p = indeksLepeze;
			int i = 0;
			while(nizLepeza[p].gameObject.activeInHierarchy && i < nizLepeza.Length){
				i++;
				p++;
				if(p == nizLepeza.Length)
					p = 0;				
			}
			if(daLiPostojiMaxbrojAktivnih){	
				if(i != nizLepeza.Length){
					indeksLepeze = p;
					return true;
				}
				else
					return false;
			}
			
			else{
				indeksLepeze = p;
				return true;		
			}
	}
	
	/// <summary>
	/// y = 180 mirrors leftward shots. z is atan(y/x) scaled by 57.3, roughly degrees per radian.
	/// For example, direction (-10,10) gives y = 180 and z = -57.3·atan(-1) ≈ 45.
	/// </summary>
	private void RotirajZaOdgovarajuciUgao(Vector3 smer)
	{
		Vector3 rotacija= new Vector3(0,0,0);
		float koeficijent = 0;
		float pozugao = 0;
		Quaternion nulaQuat = new Quaternion(0,0,0,0);
		if(smer.x < 0){
			rotacija.y = 180;
			koeficijent = smerIspaljivanja.y/smerIspaljivanja.x;
			rotacija.z = -57.3f*Mathf.Atan(koeficijent) + pozugao;
		}
		else
		{
			rotacija.y = 0;
			koeficijent = smerIspaljivanja.y/smerIspaljivanja.x;
			rotacija.z = 57.3f*Mathf.Atan(koeficijent) + pozugao;
		}
							nizLepeza[indeksLepeze].transform.rotation = nulaQuat;
							nizLepeza[indeksLepeze].transform.Rotate(rotacija);
	}
	
	/// <summary>
	/// Re-enables input 2 s after an upgraded launch.
	/// </summary>
	IEnumerator CekajPosleUpgradeovane()
	{
		
		yield return new WaitForSeconds(2);
		dozvoljen_klik = true;
		
	}
	
}
