/*
 * Handles a fired projectile's first collision, which is detected through the kolizija flag
 * cleared in OnEnable. On that collision it may push nearby rigidbodies outward and sends Damage
 * when it hits a "lutka"-tagged object. It then starts pooled particles, a camera shake or a
 * sound, and destroys itself. Which effects run depends on the inspector flags: bool_bazuka and
 * bool_djule swap the push on a struck target for a camera shake.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMetka : MonoBehaviour
{
	public GameObject KontrolerHealth;
	public int r_b_oruzja = 2;
	
	private Vector3 smer_sile = new Vector3(0f,0f,0f);
	public bool bool_eksplozivna_sila;
	public float eksplozija;
	public float odozdo = 5f;
	public float radijus;
	public float koeficijent= 5f;
	
	public bool bool_partikli_za_metak;
	public bool bool_partikli_udarac_u_lika;
	public bool bool_rotiraj_u_pravcu_kretanja;
	public float offset_ugao;
	
	private bool kolizija;
	
	private Vector3 brzina = new Vector3(0f,0f,0f);
	public float koeficijent_sile_za_lutku = 2f;
	
	private float mali_random;
	private float granica_random=5f;
	private bool bool_pogodak;
	
	public bool bool_eksplozija_udara;
	
	public bool bool_bazuka;
	
	public PoolBoy BazenEksplozije;
	public bool bool_djule;
	
	public PoolBoy Bazen_Partikli_Na_Opsti_Udarac;
	public PoolBoy Bazen_Partikli_Na_Udarac_U_Lika;
	
	public bool bool_rucno_pozicioniraj_partikle;
	public Transform obj_pozicija_za_partikle;
	public bool zvuk_eksplozije_udarca; 
	public GameObject Kontroler_zvuka;

	void Update() 
	{	
		if(bool_rotiraj_u_pravcu_kretanja)
		{
			// offset_ugao is added after the degree conversion, so the model's own forward axis
			// can differ from the flight direction.
			float theta = 57.3f*Mathf.Atan2(rigidbody.velocity.y,rigidbody.velocity.x)+offset_ugao;
			transform.rotation = Quaternion.AngleAxis(theta,Vector3.forward);
		}
	}
	
	void Start()
	{
	
	}
	
	void OnEnable()
	{
		kolizija = false;
	}
	
	void OnCollisionEnter(Collision o)
	{
		if(!kolizija)
		{
			kolizija = true;
			// The velocity is saved before being zeroed because the push on a struck "lutka"
			// reuses it.
			brzina = gameObject.rigidbody.velocity;		
			gameObject.rigidbody.velocity = Vector3.zero;
			bool_pogodak = false;
			
			if(o.gameObject.CompareTag("lutka")){bool_pogodak = true;}
			
			if(bool_eksplozivna_sila)
			{	
				// The area impulse applies on misses, and with bool_bazuka it also applies on
				// direct hits.
				if(!bool_pogodak || bool_bazuka)
				{
					Collider[] leteciObjekti = Physics.OverlapSphere(transform.position,radijus);
					for (int i = 0; i<leteciObjekti.Length;++i)
					{
						if(leteciObjekti[i].rigidbody)
						{		
							// One random value in [-5,5] shifts both axes. For example, with the
							// projectile at x=0, a body at (3,1), odozdo=5, a random value of 0
							// and koeficijent 5: smer_sile is (3,4), and the impulse is (15,20).
							// Zeroing z keeps the push in the XY plane.
							mali_random = Random.Range(-granica_random,granica_random);
							smer_sile.x = leteciObjekti[i].transform.position.x - transform.position.x + mali_random; 
							smer_sile.y = odozdo - leteciObjekti[i].transform.position.y + mali_random;
							smer_sile.z=0;
							leteciObjekti[i].rigidbody.AddForce(koeficijent*smer_sile, ForceMode.Impulse);	
						}
					}
				}			
			}
			
			if(bool_pogodak)
			{	if(!bool_bazuka&&!bool_djule)
				{o.rigidbody.AddForce((koeficijent_sile_za_lutku)*brzina, ForceMode.Impulse);}
				else
				{ZadrmajKameru();}
				KontrolerHealth.SendMessage("Damage",r_b_oruzja); 
				
				if(bool_partikli_udarac_u_lika)
				{
					Aktiviraj_Partikle_na_udarac_u_Lika(transform.position);
				}	
			}
			else if(bool_partikli_za_metak)
			{
				Aktiviraj_Partikle_na_udarac_uopste(transform.position);
			}
			else if(bool_bazuka)
			{
				ZadrmajKameru();
			}
			else if(bool_djule)
			{ZadrmajKameru();}
				
			if(bool_eksplozija_udara)
			{
				AktivirajPartikleZaEksploziju();
			}
			if(zvuk_eksplozije_udarca&&EkranSettings.zvuk){Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
			
			// All effects read transform.position before this Destroy removes the object.
			Destroy(gameObject);
		}
	}
	
	void Aktiviraj_Partikle_na_udarac_uopste(Vector3 pozicija)
	{
		Bazen_Partikli_Na_Opsti_Udarac.Aktiviraj(pozicija);
	}
	void Aktiviraj_Partikle_na_udarac_u_Lika(Vector3 pozicija)
	{
		Bazen_Partikli_Na_Udarac_U_Lika.Aktiviraj(pozicija);
	}
	void OnCollisionExit(Collision o)
	{
		
	}
	
	IEnumerator testttt()
	{
		yield return new WaitForSeconds(0.02f);
		Destroy(gameObject);
	}
	
	void AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
		
	}
	void ZadrmajKameru()
	{
		// Sends the value 2 with the message. With no DontRequireReceiver option, a missing
		// Drma_Kamera handler makes SendMessage log an error.
		Camera.main.gameObject.SendMessage("Drma_Kamera",2);
	}
}
