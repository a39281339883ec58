/*
 * Drives a tap-and-hold weapon through Animator sequences. A press on the collider shows the
 * weapon at the touch point. Holding drags it and runs Ciklus, which steps through sekvence, sets
 * IndeksAnimacije and waits each step's duration. Release hides the weapon and stores how long the
 * current step ran, so the next press resumes at temp_rb with a shorter wait. Udarac_u_lika pushes
 * the ragdoll away from the touch point and sends damage, sound and particles at most once until
 * Udarac or OmoguciDamage re-enables them.
 */
using UnityEngine;
using System.Collections;

public class KontrolerTapHoldMecanim : MonoBehaviour {


	public Transform kolajderZaPucanje;
	
	private bool ubacenoOruzje;
	
	public GameObject oruzje;
	
	public Transform Ragdoll;
	
	private Animator anim;
	
	public bool realtime_rotacija_po_poziciji_lutke;
	
	[System.Serializable] public class BooleanPromenljive
	{
		public bool wolverine_claw;
		public bool king_artur;
		public bool samurai_sword;
		public bool black_sword;
		public bool sekira;
		public bool pesnice;
		public bool testera;
		public bool jastuk;
		public bool cekic;
		public bool ruka;
	}
	
	[System.Serializable] public class Animacije
	{
		public string ime_animacije=string.Empty;
		public float vreme_animacije;
	}
	
	/// <summary>
	/// indeks_animacije indexes animacije and is sent to the Animator. broj_ponavljanja multiplies
	/// that entry's duration.
	/// </summary>
	[System.Serializable] public class Sekvenca
	{
		public string ime_kruga=string.Empty;
		public int indeks_animacije;
		public int broj_ponavljanja;
	}
	
	public BooleanPromenljive prekidaci;
	
	public Animacije[] animacije;
	
	public Sekvenca[] sekvence;
	
	public GameObject KontrolerHealth;
	
	public bool partikli_udarca;
	
	public PoolBoy BazenEksplozije;
	
	private bool ciklus_traje=false;
	
	private float temp;
	
	private int temp_rb;
	
	private float vreme;
	
	private float proteklo_vreme;
	
	private bool _damage_bool=true;
	
	private float koeficijent_sile=300f;
	
	private Vector3 pozicijaklika=new Vector3(0,0,0);
	
	private Vector3 pozicijaOruzjaReset=new Vector3(200,200,0);
	
	public Vector3 lokRotacijaSLeva=new Vector3(0,0,20);
	
	public Vector3 lokRotacijaSDesna=new Vector3(0,180,20);
	
	public int r_b_oruzja=5;
	
	public bool zvuk_udarca;
	
	public GameObject Kontroler_zvuka;
	
	public float koeficijent_udaljenosti_prsta=3;
	
	public float vreme_omogucenog_udarca=0.4f;
	
	private float offset=0.05f;

	// Use this for initialization
	void Start () {
	
		// The Animator must be on oruzje's first child; Start fails if that child is missing.
		anim=oruzje.transform.GetChild(0).GetComponent<Animator>();
	}
	
	void Update(){
	
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
		{
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;

			if(Physics.Raycast(ray, out hit) && hit.transform==kolajderZaPucanje){
				
				pozicijaklika=Camera.main.ScreenToWorldPoint(Input.mousePosition);

				pozicijaklika.z=0;

				StopCoroutine("Ciklus");
				
				ciklus_traje=false;
				
				UbaciOruzjeUScenu();
				
				// The step's animation is set at once on press, before Ciklus starts on a later
				// frame.
				anim.SetInteger("IndeksAnimacije", sekvence[temp_rb].indeks_animacije);

				ubacenoOruzje=true;
			}
		}
		
		else if(Input.GetMouseButtonUp(0) && ubacenoOruzje)
		{
			IzbaciOruzje();
			
			StopCoroutine("Ciklus");
			
			ciklus_traje=false;
			
			// Ciklus subtracts this elapsed time from the resumed step's wait once and then resets
			// it to zero.
			proteklo_vreme=Time.time-vreme;
			
			ubacenoOruzje=false;
		}
		
		else if(ubacenoOruzje)
		{
			VoziOruzjePoEkranu();
			
			if(!ciklus_traje)
			{
				StartCoroutine("Ciklus");	  
			}
		}
	}


	void VoziOruzjePoEkranu()
	{
		pozicijaklika=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		pozicijaklika.z=0;
		
		oruzje.transform.position=pozicijaklika;
		
		if(realtime_rotacija_po_poziciji_lutke)
		{
			RotirajPoPozicijiLutke();
		}
	}
	

	void UbaciOruzjeUScenu()
	{
		oruzje.transform.position=pozicijaklika;

		RotirajPoPozicijiLutke();

		oruzje.SetActive(true);
	}
	
	
	void IzbaciOruzje()
	{
		oruzje.transform.position=pozicijaOruzjaReset;
		
		oruzje.SetActive(false);
	}
	

	void RotirajPoPozicijiLutke()
	{
		if(oruzje.transform.position.x>Ragdoll.position.x)
		{
			oruzje.transform.localEulerAngles=lokRotacijaSDesna;
		}

		else
		{
			oruzje.transform.localEulerAngles=lokRotacijaSLeva;
		}
	}
	
	public void Udarac_u_lika(float koeficijent)
	{
		// The impulse grows with the distance from the touch point. For example, with koeficijent
		// 1 and a distance of 2, the magnitude is 600.
		Ragdoll.rigidbody.AddForce(koeficijent*koeficijent_sile*(Ragdoll.transform.position-pozicijaklika), ForceMode.Impulse);

		// This gate allows one damage event until Udarac resets it after vreme_omogucenog_udarca
		// or OmoguciDamage is called.
		if(_damage_bool)
		{
			_damage_bool=false;
			
			StopCoroutine("Udarac");
			
			StartCoroutine("Udarac");
			
			KontrolerHealth.SendMessage("Damage", r_b_oruzja);
			
			if(zvuk_udarca && EkranSettings.zvuk)
			{
				// Every weapon number plays Ubod except 219, which plays it only when the
				// animation index is not 2.
				if(r_b_oruzja != 219)
				{
					Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
				}
				else if(anim.GetInteger("IndeksAnimacije")!=2)
				{
					Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
				}
				
			}

			if(partikli_udarca)
			{
				// The offset is taken along the touch point's direction from the world origin,
				// scaled by koeficijent_udaljenosti_prsta.
				AktivirajPartikleZaEksploziju(Ragdoll.transform.position-koeficijent_udaljenosti_prsta*pozicijaklika.normalized);
			}
		}
	}
	
	
	void AktivirajPartikleZaEksploziju(Vector3 pozicija_partikala)
	{
		BazenEksplozije.Aktiviraj(pozicija_partikala);
	}
	
	
	
	public void OmoguciDamage()
	{
		_damage_bool=true;
	}
	
	
	IEnumerator Udarac()
	{
		yield return new WaitForSeconds(vreme_omogucenog_udarca);

		_damage_bool=true;
	}
	
	
	
	
	
	public void ProveriPolozaj(int tip_udarca)
	{
	
	}

	IEnumerator Ciklus()
	{
		ciklus_traje=true;		
	
		// i advances only while the weapon is active. After the last step, temp_rb returns to 0 so
		// the next hold starts from the beginning.
		for(int i=temp_rb; i<sekvence.Length; )
		{		
			if(oruzje.activeInHierarchy)
			{		
				offset=animacije[sekvence[i].indeks_animacije].vreme_animacije*0.02f;

				// The wait is the clip time times the repeat count, minus 2% of the clip time,
				// minus the elapsed time. For example, a 1 s clip repeated 3 times with 0.5 s
				// elapsed waits 3 − 0.02 − 0.5 = 2.48 s.
				temp=animacije[sekvence[i].indeks_animacije].vreme_animacije*sekvence[i].broj_ponavljanja-offset-proteklo_vreme;

				anim.SetInteger("IndeksAnimacije", sekvence[i].indeks_animacije);

				temp_rb=i;

				vreme=Time.time;
				
				proteklo_vreme=0;
				
				yield return new WaitForSeconds(temp);

				i++;
			}
		}		
		
		temp_rb=0;
		
		// ciklus_traje is cleared one frame later, so Update restarts the cycle on a following
		// frame.
		yield return null;		
		
		ciklus_traje=false;
	}

}
