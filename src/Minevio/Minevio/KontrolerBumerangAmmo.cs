/*
 * Pooled projectile that is pulled back toward a return point after firing and explodes after a
 * fixed lifetime. OnEnable resets physics and starts a 3 s countdown to PravaEksplozija. Ispaljena
 * schedules the return phase 0.2 s later; from then on Update adds a pull force every frame. Any
 * collision damages and pushes nearby bodies, but the flight continues. The timed explosion also
 * spawns pooled particles and returns the object to tatko, disabled.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBumerangAmmo : MonoBehaviour {

	public GameObject KontrolerHealth;
	public Transform tatko;
	private float koeficijent_po_vremenu;
	public PoolBoy BazenEksplozije;
	private bool jednomdamage;
	private bool ispaljena;
	private float vreme_ispaljivanja;
	private float granica_povratka_za_eksploziju = 1f;
	private Vector3 pocetna_pozicija_main = new Vector3(0f, 0f, 0f);
	public float normalizacioni_koeficijent = 1f;
	/// <summary>
	/// Period of the pull-force ramp: the coefficient climbs from 0 toward 0.5 and then starts
	/// over.
	/// </summary>
	private float granicno_vreme = 0.5f;
	private Vector3 pocetna_brzina = new Vector3(0f, 0f, 0f);
	private float trajanje_bumeranga = 3f;
	private int kolicina_damage_a = 5;
	private float radiusDemidza = 1f;
	private float eksplozivna_sila_za_lutku = 50000f;
	private float eksplozivna_sila_za_ostalo = 20000f;
	private float radijus_eksplozije = 15f;
	private float vreme_posle_kog_krene_da_vraca = 0.2f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (ispaljena)
		{
			// The coefficient is the number of seconds since vreme_ispaljivanja, so it ramps from
			// 0 to 0.5. For example, at 0.3 s the force is 0.3 × normalizacioni_koeficijent. Past
			// 0.5 s the reference time resets and that frame reuses the last coefficient.
			if (Time.time - vreme_ispaljivanja < granicno_vreme)
			{
				koeficijent_po_vremenu = Time.time - vreme_ispaljivanja;
			}
			else
			{
				vreme_ispaljivanja = Time.time;
			}
			// The direction points from the current position back to pocetna_pozicija_main. It is
			// normalized, so only the coefficient sets the magnitude.
			rigidbody.AddForce(koeficijent_po_vremenu * normalizacioni_koeficijent
			                   * (pocetna_pozicija_main - transform.position).normalized);
		}
	}

	public void SetujStaTreba()
	{
	}


	void	OnEnable()
	{
		ispaljena = false;
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		collider.enabled = true;
		// Restarting means re-enabling a pooled object begins a fresh 3 s lifetime instead of
		// stacking countdowns.
		StopCoroutine("CekajIPukni");
		StartCoroutine("CekajIPukni");
	}

	IEnumerator	CekajIPukni()
	{
		yield return new WaitForSeconds(trajanje_bumeranga);
		PravaEksplozija();
	}

	void	OnCollisionEnter(Collision o)
	{
		// Every contact applies damage and force, but the object stays active; only the lifetime
		// timer disables it.
		Eksplozija();
	}

	void	Eksplozija()
	{
		Collider[]	kolajderi = Physics.OverlapSphere(transform.position, radiusDemidza);
		DodeliDamageISilu(kolajderi);
	}

	void	PravaEksplozija()
	{
		AktivirajPartikleZaEksploziju();
		Collider[]	kolajderi = Physics.OverlapSphere(transform.position, radiusDemidza);
		DodeliDamageISilu(kolajderi);
		IskljuciObjekat();
	}

	void	AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}

	private void	DodeliDamageISilu(Collider[] kolajderi)
	{
		// Sends at most one Damage message per call, however many colliders tagged lutka are in
		// range. Each of those colliders still gets the stronger explosion force.
		jednomdamage = true;
		for (int i = 0; i < kolajderi.Length; i++)
		{
			if (kolajderi[i].gameObject.CompareTag("lutka"))
			{
				if (jednomdamage)
				{
					jednomdamage = false;
					KontrolerHealth.SendMessage("Damage", kolicina_damage_a);
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
			}
			else if ((kolajderi[i].transform != transform) && kolajderi[i].rigidbody)
			{
				// Reached only for colliders that are not tagged lutka, are not this object and
				// have a Rigidbody. These get the weaker force.
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo, transform.position, radijus_eksplozije);
			}
		}
	}

	void	IskljuciObjekat()
	{
		gameObject.rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		// Returns the object under its pool parent before deactivating it.
		transform.parent = tatko;
		transform.collider.enabled = true;
		gameObject.SetActive(false);
	}

	void	Ispaljena(Vector3 poz_Ragdola)
	{
		// Restarting makes the 0.2 s delay count from the latest call.
		StopCoroutine("Vrati");
		StartCoroutine("Vrati", poz_Ragdola);
		vreme_ispaljivanja = Time.time;
	}
		
	IEnumerator	Vrati(Vector3 pozicija_Ragdolla)
	{
		yield return new WaitForSeconds(vreme_posle_kog_krene_da_vraca);
		ispaljena = true;
		// The return anchor is where the projectile is when the delay ends, not where it was
		// fired.
		pocetna_pozicija_main = transform.position;
		Odredi_Pravac_brzine();
	}

	void Odredi_Pravac_brzine()
	{
	}
}
