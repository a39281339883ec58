/*
 * A Unity behaviour for a throwable bomb that the player clicks, drags and releases. While the
 * bomb is held, Update records how far it moved every 0.01 seconds into a ten-slot ring buffer,
 * and on release Lansiraj averages those moves into a launch velocity. Depending on its flags, the
 * bomb explodes on a hard hit, on any hit, or when a timer runs out. Eksplozija then plays sound
 * and particles, damages and pushes nearby bodies, shakes the camera, and resets and deactivates
 * the bomb. OnEnable arms it again each time it is activated, and an optional pin is pulled by a
 * coroutine or when the bomb is thrown.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBombeSaDraggerom : MonoBehaviour {
	
	public int r_b_oruzja=5;
	public float radiusDemidza = 20;

	public float eksplozivna_sila_za_lutku =100000;
	public float eksplozivna_sila_za_ostalo =50000;
	public float radijus_eksplozije=30;	
	public bool bool_eksplozija_na_udarac = true;
	public bool bool_eksplozija_na_BILO_KOJI_udarac;
	public float vremeEksplozija=3;
	public GameObject KontrolerHealth;
	bool jednomdamage;
	public Transform tatko;
	public bool bool_animacija_na_startu_;
	public string ime_animacije;
	public Transform animirani_transform;
	public bool ukljucenTajmer;
	public PoolBoy BazenEksplozije;
	public bool bool_pokupi_draggerom;
	public MojDrag dragger;
	
	bool aktiviranspolja=true;
	public bool bool_osigurac_za_granatu;
	public Transform osigurac;
	Vector3 pozicija_osiguraca;
	bool bool_vozi;
	/// <summary>
	/// Ring buffer of position changes between samples; its length sets how many samples are
	/// averaged when the bomb is thrown.
	/// </summary>
	Vector3[] niz_razlika = {new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0)};
	int trenutni_indeks =	0;
	/// <summary>
	/// Sampling interval in seconds. At most one sample is taken per frame, so at 60 fps the buffer
	/// covers about the last ten frames of dragging.
	/// </summary>
	float rate = 0.01f;
	float vreme;
	
	/// <summary>
	/// Turns the average per-sample change into a velocity: an average change of (0.5, 0.2, 0)
	/// gives a velocity of (50, 20, 0).
	/// </summary>
	float koeficijent_sile_izbacivanja = 100f;
	Vector3 temp_razlika = new Vector3(0,0,0);
	Vector3 temp_pozicija = new Vector3(0,0,0);
	public bool zvuk_eksplozije;
	public GameObject Kontroler_zvuka;
	public bool zvuk_fitilja;
	public bool zvuk_pri_bacanju;
	public bool zvuk_pri_bacanju_kontroler_zvuka;
	public AudioSource ZvukPriBacanju;
	public AudioSource Zvuk_fitilja;
	
	void OnEnable()
	{
		// Marks the next collision as the first one since activation, which OnCollisionEnter
		// handles more strictly.
		aktiviranspolja=true;
		transform.collider.enabled=true;
		rigidbody.AddForce(0, 200, 0, ForceMode.VelocityChange);
		rigidbody.AddTorque(0, 0, 100, ForceMode.VelocityChange);
		if(bool_animacija_na_startu_)
		{
			animirani_transform.animation[ime_animacije].time = 0;
		animirani_transform.animation.Play();
		}
		
		if(bool_osigurac_za_granatu)
		{		
			pozicija_osiguraca=osigurac.localPosition;	
			osigurac.gameObject.SetActive(true);
			StartCoroutine("Izvadi_Osigurac");
		}
		if(ukljucenTajmer)
		{
		StartCoroutine("Odbrojavanje");
		}
		if(zvuk_fitilja && EkranSettings.zvuk)
		{
			Zvuk_fitilja.Play();
		}
	}
	
bool vadi_osigurac=true;	
	void Update()
	{		
		// Only a click whose ray hits this bomb's own collider starts holding it.
		if(Input.GetMouseButtonDown(0)){
              Ray rayr; 
              RaycastHit hit; 
			  
                  rayr = Camera.main.ScreenPointToRay (Input.mousePosition);             
                  if (Physics.Raycast(rayr, out hit))
                  {
                      if(hit.transform == transform)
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
		     Ray rayy; 
              RaycastHit hit1;
			  rayy = Camera.main.ScreenPointToRay (Input.mousePosition);             
                  // bool_vozi alone is enough here, so releasing the button anywhere throws a held
                  // bomb.
                  if (Physics.Raycast(rayy, out hit1) || bool_vozi)
                  {
					  
                      if(bool_vozi)
					  {
						bool_vozi=false;
						Lansiraj();
					 }                      
                 } 
		}
		else if(bool_vozi && vreme < Time.time	)
		{
			vreme = Time.time + rate;
			niz_razlika[trenutni_indeks] = transform.position-temp_pozicija;
			temp_pozicija = transform.position;
			
			trenutni_indeks++;
			if(trenutni_indeks == niz_razlika.Length)
			{
				trenutni_indeks = 0;
			}
		}
		
		
		
		
	}
	public void Hvata_Bombu()
	{	
		bool_vozi=true;
		// Clears the buffer so that movement from an earlier throw does not affect this one.
		ResetujNizPozicija();
			
		
	}
	void ResetujNizPozicija()
	{
		temp_pozicija = transform.position;
			vreme = Time.time + rate;
			// Lansiraj adds into temp_razlika, so it has to start from zero.
			temp_razlika = Vector3.zero;
			
			trenutni_indeks = 0;
			for( int i = 0; i< niz_razlika.Length; i++)
			{
				niz_razlika[i]=Vector3.zero;
			}
	}
	void Lansiraj()
	{
		
		for(int i = 0 ; i< niz_razlika.Length;i++)
		{
			temp_razlika += niz_razlika[i];
		}
		// Divides by all ten slots even if fewer were filled, so a very short drag gives a slower
		// throw.
		temp_razlika /= niz_razlika.Length;
				
		rigidbody.velocity = koeficijent_sile_izbacivanja*temp_razlika;
		
		// The pin is thrown here only if Izvadi_Osigurac has not already pulled it.
		if(bool_osigurac_za_granatu && vadi_osigurac)
		{
			StopCoroutine("Izvadi_Osigurac");
			osigurac.rigidbody.isKinematic=false;
			// Pushes the pin outward, away from x = 0, and upward.
			if(osigurac.transform.position.x > 0)
			{
				osigurac.rigidbody.AddForce(10,10,0,ForceMode.VelocityChange);
			}
			else
			{
				osigurac.rigidbody.AddForce(-10,10,0,ForceMode.VelocityChange);
			}
			
		}
		
		if(zvuk_pri_bacanju && EkranSettings.zvuk)
		{
			ZvukPriBacanju.Play();
		}
		if(zvuk_pri_bacanju_kontroler_zvuka && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Bacanje",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		
		
	}
	
	void OnCollisionEnter(Collision o )
	{
		
		
		// On the first contact, the bomb explodes only above 100 on x or y. On later contacts it
		// also explodes from 70 upward when the bomb is slower than 10 and the other object is a
		// "lutka". For example, a hit of 80 against a lutka at speed 5 explodes only on a later
		// contact.
		if(bool_eksplozija_na_udarac)
		{
		
		if(aktiviranspolja)
		{
			aktiviranspolja=false;
		if(o.relativeVelocity.x >100 || o.relativeVelocity.x < -100 || o.relativeVelocity.y >100 || o.relativeVelocity.y < -100)
		 {
				Eksplozija();
		 }
		}
		else if(o.relativeVelocity.x >100 || o.relativeVelocity.x < -100 || o.relativeVelocity.y >100 || o.relativeVelocity.y < -100)
		 {
				Eksplozija();
		 }
		 else if(rigidbody.velocity.magnitude< 10 && (o.relativeVelocity.x >70 || o.relativeVelocity.x < -70 || o.relativeVelocity.y >70 || o.relativeVelocity.y < -70))
			{
			 if(o.gameObject.CompareTag("lutka"))
			 {
				Eksplozija();
			 }
		}
		
	
		
		}
		
		else if(bool_eksplozija_na_BILO_KOJI_udarac)
		{
			
			Eksplozija();
		}
		
	}
	
	void Eksplozija()
	{
		if(zvuk_eksplozije && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		
		AktivirajPartikleZaEksploziju();		
		// radiusDemidza decides which colliders are affected, while radijus_eksplozije sets how
		// the force falls off.
		Collider[] kolajderi = Physics.OverlapSphere (transform.position, radiusDemidza);		
		DodeliDamageISilu(kolajderi);
		Zadrmaj_Kameru();
		IskljuciObjekat();
	}
	
	void Zadrmaj_Kameru()
	{
		Camera.main.gameObject.SendMessage("Drma_Kamera",2);
	}
	
	void AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}
	
	void DodeliDamageISilu(Collider[] kolajderi)
	{
		// Sends a single Damage message per explosion, even when several lutka colliders are in
		// range; each of them still gets the force.
		jednomdamage= true;
		for (int i=0;i<kolajderi.Length;i++)
		{
			if (kolajderi[i].gameObject.CompareTag("lutka"))
			{
				if(jednomdamage)
				{
					jednomdamage = false;
				KontrolerHealth.SendMessage("Damage", r_b_oruzja );
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
			}
			else if (kolajderi[i].transform!= transform && kolajderi[i].rigidbody)
			{
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo, transform.position, radijus_eksplozije);
			}
		}
	}
	
	/// <summary>
	/// Puts the pin back at its stored local position as kinematic, stops the bomb's motion,
	/// reparents it to tatko and deactivates it. Deactivating also stops its running coroutines.
	/// </summary>
	void IskljuciObjekat()
	{				
		
		if(bool_osigurac_za_granatu)
		{		
			
			osigurac.gameObject.SetActive(false);		
			osigurac.rigidbody.velocity = Vector3.zero;
			osigurac.rigidbody.angularVelocity = Vector3.zero;
			osigurac.rigidbody.isKinematic = true;	
			osigurac.localPosition =pozicija_osiguraca;	
		}
		
		
		gameObject.rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
	rigidbody.angularVelocity = Vector3.zero;
		
		
		transform.parent =tatko;
		transform.collider.enabled = true;
		gameObject.SetActive(false);
	}
	
	IEnumerator Odbrojavanje()
	{
		
		yield return new WaitForSeconds(vremeEksplozija);		
		Eksplozija();		
	}
	
	IEnumerator Izvadi_Osigurac()
	{
		// Stays true until the pin is thrown after one second; Lansiraj reads it.
		vadi_osigurac=true;
		yield return new WaitForSeconds(1f);		
		osigurac.rigidbody.isKinematic=false;
			if(osigurac.transform.position.x > 0)
			{
				osigurac.rigidbody.AddForce(10,10,0,ForceMode.VelocityChange);
			}
			else
			{
				osigurac.rigidbody.AddForce(-10,10,0,ForceMode.VelocityChange);
			}
			vadi_osigurac=false;     		
	}
}
