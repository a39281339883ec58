/*
 * Runs a throwable object that the player grabs with a mouse click and flings on release. While
 * the object is held, Update samples its position roughly every 0.01 s into a ten-slot ring of
 * movement steps. On release, Lansiraj averages those steps into a launch velocity and arms a
 * one-time damage flag. Collisions whose relative speed passes 50 on the x or y axis damage and
 * push objects tagged "lutka", or only push other rigidbodies. An optional timer deactivates the
 * object, and OnEnable sets it in motion again when it is reused.
 */
using UnityEngine;
using System.Collections;

public class KontrolerArmadilo : MonoBehaviour 
{
	public GameObject KontrolerHealth;
	public Transform tatko;
	private bool jednomdamage;
	public int r_b_oruzja = 5;
	public bool bool_samo_damage_bez_eksplozije_na_udarac;
	public float radiusDemidza = 20f;
	public float eksplozivna_sila_za_lutku = 100000f;
	public float eksplozivna_sila_za_ostalo = 50000f;
	public bool bool_animacija_na_startu_;
	public string ime_animacije;
	public Transform animirani_transform;
	/// <summary>
	/// Ring buffer of the last ten position steps taken while held; Lansiraj divides their sum by
	/// its length.
	/// </summary>
	private Vector3 [] niz_razlika = new Vector3[]{Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero};
	public bool ukljucenTajmer;
	public bool bool_pokupi_draggerom;
	public MojDrag dragger;
	private Vector3 pozicija_osiguraca;
	private bool bool_vozi;
	private int trenutni_indeks;
	private float rate = 0.01f;
	private float vreme;
	public float radijus_eksplozije = 30f;
	
	private float koeficijent_sile_izbacivanja = 100f;
	private Vector3 temp_razlika = new Vector3(0f, 0f, 0f);
	private Vector3 temp_pozicija = new Vector3(0f, 0f, 0f);
	
	public PoolBoy BazenEksplozije;
	private float granicna_brzina = 50f;
	private float koeficijent_sile_za_lika = 10f;
	private float koeficijent_sile_za_ostalo = 20f;
	private float vreme_posle_koliko_moze_ponovni_damage = 1f;
	
	public float vremeEksplozija = 3f;
	
	public bool zvuk_udarca;
	public GameObject Kontroler_zvuka;
	
	
	/// <summary>
	/// Marks the first collision since the latest OnEnable; it is cleared there and handled in its
	/// own branch.
	/// </summary>
	private bool aktiviranspolja = true;
	
	void OnEnable()
	{
		aktiviranspolja = true;
		transform.collider.enabled = true;
		// Each activation gives an upward impulse of 200 and a spin of 100 about z.
		rigidbody.AddForce(0f, 200f, 0f, ForceMode.Impulse);
		rigidbody.AddTorque(0f, 0f, 100f, ForceMode.Impulse);
		if(bool_animacija_na_startu_)
		{
			animirani_transform.animation[ime_animacije].time = 0;
			animirani_transform.animation.Play();	
		}
		if(ukljucenTajmer)
		{
			// Once vremeEksplozija seconds have passed (3 by default), Odbrojavanje calls
			// IskljuciObjekat.
			StartCoroutine("Odbrojavanje");
		}
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				// Only a ray whose first hit is this object's own transform starts a grab.
				if (hit.transform == transform) 
				{
					Hvata_Bombu();
					
					if(bool_pokupi_draggerom)
					{
						dragger.Prijavljuje_se_za_drag(transform);	
					}
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(bool_vozi)
			{
				bool_vozi = false;
				Lansiraj();
				if(zvuk_udarca && EkranSettings.zvuk)
				{
					Kontroler_zvuka.SendMessage("Puca", r_b_oruzja, SendMessageOptions.DontRequireReceiver );
				}
				
			
			}
		}
		else 
		{
			if(bool_vozi)
			{
				if(vreme < Time.time)
				{
					// Sampling happens at most once per frame and no more often than every rate
					// seconds.
					vreme = Time.time + rate;
				
					// Stores the step since the previous sample, overwriting the oldest slot once
					// the index wraps past ten.
					niz_razlika[trenutni_indeks] = transform.position - temp_pozicija;
				
					temp_pozicija = transform.position;
					trenutni_indeks++;
					if(trenutni_indeks == niz_razlika.Length)
					{
						trenutni_indeks = 0;
					}
				
				}
			}
		}
	}
	
	
	public void Hvata_Bombu()
	{	
		bool_vozi = true;	
		ResetujNizPozicija();
	}
	
	void ResetujNizPozicija()
	{
		// Starting from the grab position makes the first recorded step measure movement since the
		// grab, not stale data.
		temp_pozicija = transform.position;
		
		vreme = Time.time + rate;
		temp_razlika = Vector3.zero;
		trenutni_indeks = 0;
		
		for(int i = 0; i < niz_razlika.Length; i++)
		{
			niz_razlika[i] = Vector3.zero;
		}
	}
	
	
	void Lansiraj()
	{
		// Re-arms damage, which DodeliDamageISiluBezEksplozije spends on the first "lutka" hit
		// after this launch.
		jednomdamage = true;
		for(int i = 0; i < niz_razlika.Length; i++)
		{
			temp_razlika += niz_razlika[i];
		}
		// Unfilled slots stay zero, so a short hold gives a slower throw: three steps of (1,0,0)
		// average to (0.3,0,0), giving a velocity of (30,0,0).
		temp_razlika = temp_razlika / (float)niz_razlika.Length;

		
		
		rigidbody.velocity = koeficijent_sile_izbacivanja * temp_razlika;
	}
	
	void OnCollisionEnter(Collision o)
	{
		if(bool_samo_damage_bez_eksplozije_na_udarac)
		{
			if(aktiviranspolja)
			{
				aktiviranspolja = false;
				// Only the x and y components count; for example, a relative velocity of
				// (30,-60,0) passes because |y| > 50.
				if(o.relativeVelocity.x > granicna_brzina || o.relativeVelocity.x < -granicna_brzina || o.relativeVelocity.y > granicna_brzina || o.relativeVelocity.y < -granicna_brzina )
				{
					DodeliDamageISiluBezEksplozije(o, false);
				}
			}
			else
			{
				if(o.relativeVelocity.x > granicna_brzina || o.relativeVelocity.x < -granicna_brzina || o.relativeVelocity.y > granicna_brzina || o.relativeVelocity.y < -granicna_brzina )
				{
					DodeliDamageISiluBezEksplozije(o, false);
				}
				else if(rigidbody.velocity.magnitude < 10)
				{
					if(o.relativeVelocity.x > granicna_brzina || o.relativeVelocity.x < -granicna_brzina || o.relativeVelocity.y > granicna_brzina || o.relativeVelocity.y < -granicna_brzina )
					{
						if(o.gameObject.CompareTag("lutka"))
							DodeliDamageISiluBezEksplozije(o, true);
					}
				}
			}
		}
	}
	
	IEnumerator CekPaOmoguciPonovniDamage()
	{
		yield return new WaitForSeconds(vreme_posle_koliko_moze_ponovni_damage);
		
		
	}
	
	
	/// <summary>
	/// When vec_provereno_udarac_sa_likom is true, the caller has already confirmed the "lutka"
	/// tag, so the tag check is skipped.
	/// </summary>
	void DodeliDamageISiluBezEksplozije(Collision o, bool vec_provereno_udarac_sa_likom)
	{
	
		
		if(vec_provereno_udarac_sa_likom)
		{
			if(jednomdamage)
			{
				KontrolerHealth.SendMessage("Damage", r_b_oruzja);
				// The impulse points from this object toward the hit one and grows with the
				// distance between their centres, scaled by 10.
				o.rigidbody.AddForce(koeficijent_sile_za_lika*(o.transform.position - transform.position), ForceMode.Impulse);
				jednomdamage = false;
				AktivirajPartikle(o.transform.position);
				if(zvuk_udarca && EkranSettings.zvuk)
				{
					Kontroler_zvuka.SendMessage("Armadilo", r_b_oruzja, SendMessageOptions.DontRequireReceiver );
				}

				
			}
			
		}
		else if(o.gameObject.CompareTag("lutka"))
		{
			if(jednomdamage)
			{
				KontrolerHealth.SendMessage("Damage", r_b_oruzja);
				o.rigidbody.AddForce(koeficijent_sile_za_lika*(o.transform.position - transform.position), ForceMode.Impulse);
				jednomdamage = false;
				AktivirajPartikle(o.transform.position);
				if(zvuk_udarca && EkranSettings.zvuk)
				{
					Kontroler_zvuka.SendMessage("Armadilo", r_b_oruzja, SendMessageOptions.DontRequireReceiver );
				}
				
			}
			
		}
		else if(o.rigidbody)
		{
			// Untagged bodies get twice the push coefficient (20) and no damage; objects without a
			// rigidbody are left alone.
			o.rigidbody.AddForce(koeficijent_sile_za_ostalo*(o.transform.position - transform.position), ForceMode.Impulse);
		}
		else
		{
			
		}
		
		
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Resets physics and restores the parent to tatko before deactivating, so the next OnEnable
	/// starts from a clean state.
	/// </summary>
	void IskljuciObjekat()
	{
		gameObject.rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.parent = tatko;
		transform.collider.enabled = true;
		gameObject.SetActive(false);
		
	}
	
	IEnumerator Odbrojavanje()
	{
		yield return new WaitForSeconds(vremeEksplozija);
		IskljuciObjekat();
	}
	private void AktivirajPartikle(Vector3 pozicija)
	{
		// The hit effect comes from a pool at the target's position instead of a new instance.
		BazenEksplozije.Aktiviraj(pozicija);
	}
	
}
