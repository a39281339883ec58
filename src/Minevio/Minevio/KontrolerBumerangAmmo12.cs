/*
 * Pooled boomerang that flies an ellipse in its parent's local space and explodes on contact or
 * when its lifetime ends. Ispaljena first re-centres and rotates the parent so local +x points
 * away from the target. It then picks the turning direction from which side the target is on, and
 * places the ellipse so the path starts at the current spot. Update advances the angle each frame.
 * PravaEksplozija spawns particles, damages and pushes nearby bodies, shakes the camera and
 * returns the object to tatko, disabled.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBumerangAmmo12 : MonoBehaviour {
	
	public Transform tatko;
	private float parametar_y;
	private bool	ispaljena;
	private float ugao_alfa;
	private float za_koliko_se_menja_alfa = 0.06f;
	private float brzina_bumeranga = 0.06f;
	private float manji_poluprecnik = 5f;
	private float veci_poluprecnik = 18f;
	private float vreme_zivota = 5f;
	private float parametar_x = 18f;
	private float pozicija_x;
	private float pozicija_y;
	public int r_b_oruzja = 5;
	private float pocetni_ugao_rotacije_parenta;
	public PoolBoy BazenEksplozije;

	private float radiusDemidza = 5f;
	private bool jednomdamage;
	private float eksplozivna_sila_za_lutku = 50000f;
	private float eksplozivna_sila_za_ostalo = 20000f;
	private float radijus_eksplozije = 15f;
	public GameObject KontrolerHealth;

	public bool zvuk_eksplozije;
	public bool zvuk_letenja;
	public GameObject	Kontroler_zvuka;
	public AudioSource	ZvukLetenja;



	// Update is called once per frame
	void Update () {
		if (ispaljena)
		{
			// The angle advances by a fixed amount each frame, not each second. At 0.06 rad per
			// frame, one full loop takes about 105 frames.
			ugao_alfa += za_koliko_se_menja_alfa;
			// With parametar_x = -18 and parametar_y = 0, α = 0 gives (0, 0), the launch point. α
			// = π gives (-36, 0), the far end of the ellipse, on the target's side.
			pozicija_x = parametar_x + veci_poluprecnik * Mathf.Cos(ugao_alfa);
			pozicija_y = parametar_y + manji_poluprecnik * Mathf.Sin(ugao_alfa);
			transform.localPosition = new Vector3(pozicija_x, pozicija_y, 0);
			
		}
	}
	
	void	Ispaljena(Vector3 pozicijaRagdolla)
	{
		// The sign of the step chooses clockwise or counter-clockwise travel, depending on which
		// side of the boomerang the target lies.
		if (transform.position.x < pozicijaRagdolla.x)
		{
			za_koliko_se_menja_alfa = -brzina_bumeranga;
		}
		else
		{
			za_koliko_se_menja_alfa = brzina_bumeranga;
		}
		// Must come before the ellipse parameters are read. It zeroes localPosition, which makes
		// parametar_x -18 and parametar_y 0.
		Rotiraj_Parenta_(pozicijaRagdolla);
		parametar_x = transform.localPosition.x - veci_poluprecnik;
		parametar_y = transform.localPosition.y;
		ispaljena = true;
		ugao_alfa = 0f;
		// When the lifetime ends, IskljuciObjekat runs with no explosion.
		StartCoroutine("Zivot");
		if (zvuk_letenja && EkranSettings.zvuk)
		{
			ZvukLetenja.Play();
		}
	}
	
	IEnumerator	Zivot()
	{
		yield return new WaitForSeconds(vreme_zivota);
		IskljuciObjekat();
	}
	
	void Rotiraj_Parenta_(Vector3 pozicijaRagdolla)
	{
		// Moving the parent onto this spot and zeroing the offset makes the parent the pivot, so
		// rotating it turns the whole path.
		transform.parent.position = transform.position;
		transform.localPosition = Vector3.zero;
		// 57.3 converts radians to degrees. The angle runs from the target to the boomerang, so
		// local +x faces away from the target.
		float ugao = 57.3f * Mathf.Atan2(transform.position.y - pozicijaRagdolla.y,
		                                 transform.position.x - pozicijaRagdolla.x)
			+ pocetni_ugao_rotacije_parenta;
		transform.parent.rotation = Quaternion.AngleAxis(ugao, Vector3.forward);
	}

	void	OnCollisionEnter(Collision o)
	{
		// Any contact ends the flight with the full explosion.
		PravaEksplozija();
	}

	void	Eksplozija()
	{
		Collider[]	kolajderi = Physics.OverlapSphere(transform.position, radiusDemidza);
		DodeliDamageISilu(kolajderi);
		if (zvuk_eksplozije && EkranSettings.zvuk)
		{
			if (zvuk_letenja)
			{
				ZvukLetenja.Stop();
			}
			// DontRequireReceiver means a sound controller without an Eksplozija handler raises no
			// error.
			Kontroler_zvuka.SendMessage("Eksplozija", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
	}

	void	PravaEksplozija()
	{
		AktivirajPartikleZaEksploziju();
		Eksplozija();
		ZadrmajKameru();
		IskljuciObjekat();
	}

	void	ZadrmajKameru()
	{
		((GameObject)Camera.main.gameObject).SendMessage("Drma_Kamera", 2);
	}

	void	AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}

	void	IskljuciObjekat()
	{
		// Clearing ispaljena stops Update from moving the object until it is fired again.
		ispaljena = false;
		transform.parent = tatko;
		gameObject.SetActive(false);
	}

	void	DodeliDamageISilu(Collider[] kolajderi)
	{
		// Sends one Damage message per explosion, with r_b_oruzja as the argument, no matter how
		// many lutka colliders fall inside the 5-unit radius.
		jednomdamage = true;
		for (int i = 0; i < kolajderi.Length; i++)
		{
			if (kolajderi[i].gameObject.CompareTag("lutka"))
			{
				if (jednomdamage)
				{
					jednomdamage = false;
					KontrolerHealth.SendMessage("Damage", r_b_oruzja);
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
			}
			else if ((kolajderi[i].transform != transform) && kolajderi[i].rigidbody)
			{
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo, transform.position, radijus_eksplozije);
			}
		}
	}
}
