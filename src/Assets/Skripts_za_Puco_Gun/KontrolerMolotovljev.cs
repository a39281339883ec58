/*
 * Lets the player grab a physics object with a touch or the mouse, drag it, and throw it, then
 * blows it up on a hard hit or after a timer. Update picks the touch or mouse path from
 * Podesavanja.telefon. A grab goes through UhvatiBombu and UhvacenaBomba, dragging through
 * VuciBombuPoEkranu (which records final, startpos and prethodnapozicija), and release through
 * Lansiraj, which turns those samples into a force. The static Podesavanja.dozvoljenklik is
 * cleared while this object is held and set again on release, and the mouse path will not start a
 * grab while it is false. Eksplozija shows the effect, hurts and pushes nearby bodies, then
 * deactivates the object for reuse.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMolotovljev : MonoBehaviour
{

	/// <summary>
	/// Set again on each enable; the first collision after that needs a harder impact to explode
	/// than later ones.
	/// </summary>
	private bool aktiviranspolja=true;
	public GameObject KontrolerHealth;
	private float radiusDemidza=20.0f;
	public int r_b_oruzja=5;

	public Transform tatko;
	private bool jednomdamage;

	public PoolBoy BazenEksplozije;

	private bool uhvacenabomba=false;
	private float koeficijent=0.1f;
	private float vreme;
	public float vremeEksplozija=3.0f;
	private Vector3 prethodnapozicija=new Vector3(0,0,0);
	private Vector3 pocetnaPozicijaKlika=new Vector3(0,0,0);

	private float granicazapracenje=1.0f;
	/// <summary>
	/// Drag history: final is the newest pointer position, and Lansiraj builds the throw from its
	/// difference to startpos, prethodnapozicija or pocetnaPozicijaKlika.
	/// </summary>
	private Vector3 startpos;
	private Vector3 final;
	private Vector3 silatjimpuls;

	private bool SW=false;
	private bool dozvoljenUpdate=false;
	public bool ukljucenTajmer=false;
	public bool resetujTajmerAkoUhvatisBombu=false;

	private bool krenuodabaca=false;
	private bool startovanakorutinabacanja=false;
	/// <summary>
	/// Time at which the latest fast mouse move began; Lansiraj divides by the time elapsed since
	/// then.
	/// </summary>
	private float vremeUmanjilac;
	/// <summary>
	/// Number of touch drag samples since enable; Lansiraj uses it to choose which earlier position
	/// to measure the throw from.
	/// </summary>
	private int prosokrozZapamtiVreme=0;


	/// <summary>
	/// If the scaled touch impulse falls within 1 unit of one of these, Lansiraj replaces it with
	/// the matching impulsVektor.
	/// </summary>
	Vector3 uporedniVektor1=new Vector3(5,5,0);
	Vector3 uporedniVektor2=new Vector3(5,-5,0);
	Vector3 uporedniVektor3=new Vector3(-5,5,0);
	Vector3 uporedniVektor4=new Vector3(-5,-5,0);

	Vector3 impulsVektor1=new Vector3(35,5,0);
	Vector3 impulsVektor2=new Vector3(35,-5,0);
	Vector3 impulsVektor3=new Vector3(-35,5,0);
	Vector3 impulsVektor4=new Vector3(-35,-5,0);

	public bool bool_obrtni_moment_kod_ispaljivanja=false;
	/// <summary>
	/// Re-arms the object after it is taken from the pool, either already held (kinematic) or as a
	/// free rigid body.
	/// </summary>
	void OnEnable()
	{
		aktiviranspolja=true;
		prosokrozZapamtiVreme=0;
		transform.collider.enabled=true;
		if(Podesavanja.postavibombucimkliknes)
		{
			uhvacenabomba=true;
			UhvacenaBomba();
		}
		else
		{
			// A began touch is ignored until a frame with no touches or a release sets this true
			// again.
			dozvoljenUpdate=false;
			gameObject.rigidbody.isKinematic=false;
		}
	}

	void Update()
	{
		if(Podesavanja.telefon)
		{
			if( Input.touchCount > 0 )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Began )
				{
					if(Podesavanja.dozvoljenklik && dozvoljenUpdate)
					{
						UhvatiBombu();
					}
				}
			}
			
			if( Input.touchCount > 0 )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Moved )
				{
					if(uhvacenabomba)
					{
						// ZapamtiPozicijuIVreme backdates vreme by 0.2 s, so after the first
						// sample this check passes on every Moved frame.
						if(uhvacenabomba==true && Time.time-vreme>0.03f)
						{
							ZapamtiPozicijuIVreme();
						}
						
						SW=true;
					}
				}
			}
			
			if( Input.touchCount > 0 )
			{
				if(Input.GetTouch(0).phase==TouchPhase.Canceled)
				{
					SW=false;
					NulirajBrzinu();
					uhvacenabomba=false;
				}
			}
			
			
			if( Input.touchCount > 0 )
			{
				// Holding still clears SW, so lifting the finger without moving afterwards drops
				// the object with zero velocity instead of throwing it.
				if( Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					if(uhvacenabomba)
					{
						SW=false;
					}
				}
			}
			if( Input.touchCount > 0 )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(uhvacenabomba)
					{
						rigidbody.isKinematic=false;
						// Only a touch that was moving right up to its end counts as a throw.
						if(uhvacenabomba && SW)
						{
							Lansiraj();
						}
						else
						{
							NulirajBrzinu();
						}
						uhvacenabomba=false;
						dozvoljenUpdate=true;

						if(ukljucenTajmer)
						{
							//ako je hicena u nesto
							StartCoroutine("Odbrojavanje");

						}
					}
				}
			}
			// Releases the grab if all fingers are gone, for example after a cancel.
			if(Input.touchCount==0)
			{
				uhvacenabomba=false;
				dozvoljenUpdate=true;

			}
			if(uhvacenabomba)
			{
				VuciBombuPoEkranu();
			}
			else
			{
				Podesavanja.dozvoljenklik=true;
				SW=false;
				uhvacenabomba=false;
			}
		}
		else
		{
			// On mouse down, grabs only if the ray from the cursor hits this object's own
			// collider.
			if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik) {
				
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit) && hit.transform == transform) {
					
					Podesavanja.dozvoljenklik = false;
					UhvatiBombu ();
				}
			}
			if (uhvacenabomba) {
				
				VuciBombuPoEkranu ();
			}
			
			// Release throws with the force measured since the last fast move.
			if (Input.GetMouseButtonUp (0)) {
				
				if (uhvacenabomba) {
					
					Lansiraj ();
					
				}
				Podesavanja.dozvoljenklik = true;
			}
		}
	}
	void UhvatiBombu()
	{
		if(Podesavanja.telefon)
		{
			// The touch path checks the hit here; the mouse path has already checked it in Update.
			Vector3 screenposition = Input.GetTouch(0).position;
			
			Ray ray = Camera.main.ScreenPointToRay(screenposition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && hit.transform==transform) {
				UhvacenaBomba();
			}
		}
		else
		{
			vreme=Time.time;
			rigidbody.velocity=Vector3.zero;
			rigidbody.angularVelocity=Vector3.zero;
			uhvacenabomba=true;
		}

	}
	void UhvacenaBomba()
	{
		final=Vector3.zero;
		SW=false;
		// Kinematic, so that writing transform.position while dragging is not undone by gravity or
		// collisions.
		rigidbody.isKinematic=true;
		Podesavanja.dozvoljenklik=false;
		uhvacenabomba=true;

		if(Input.touchCount>0)
		{
			// Start point of the drag, used by Lansiraj when fewer than four samples exist.
			pocetnaPozicijaKlika=Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			pocetnaPozicijaKlika.z=0;
		}

		if(resetujTajmerAkoUhvatisBombu)
		{
			//ako je hicena u nesto
			StopCoroutine("Odbrojavanje");
		}
	}
	void ZapamtiPozicijuIVreme()
	{
		// Shifts the history one step, so prethodnapozicija ends up two samples behind final.
		prethodnapozicija=startpos;
		startpos=final;       
		vreme=Time.time-0.2f;
		
		prosokrozZapamtiVreme++;
	}
	void VuciBombuPoEkranu()
	{
		if(Podesavanja.telefon)
		{
			final=Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			final.z=0;
			transform.position=final;
		}
		else
		{
			prethodnapozicija=final;
			final=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			final.z=0;
			
			// A single-frame move longer than 1 unit opens a 0.05 s window; startpos and
			// vremeUmanjilac mark where and when that move began.
			if((final-prethodnapozicija).magnitude>granicazapracenje && !krenuodabaca)
			{
				vremeUmanjilac=Time.time;
				
				krenuodabaca=true;
				startpos=prethodnapozicija;
				
				if(startovanakorutinabacanja)
				{
					StopCoroutine("ProveraBac");
					StartCoroutine("ProveraBac");
				}
				else
				{
					StartCoroutine("ProveraBac");
				}
			}
			transform.position=final;
		}
	}
	/// <summary>
	/// Closes the fast-move window after 0.05 s so that a later jump can reset startpos.
	/// </summary>
	IEnumerator ProveraBac()
	{
		startovanakorutinabacanja=true;
		yield return new WaitForSeconds(0.05f);
		krenuodabaca=false;
		startovanakorutinabacanja=false;
	}

	void Lansiraj()
	{
		if(Podesavanja.telefon)
		{
			VuciBombuPoEkranu();

			uhvacenabomba=false;
			
			Podesavanja.dozvoljenklik=true;
			
			
			koeficijent=8.0f;                //maksimum je bio 5.0f
			
			Vector3 polu=new Vector3(0,0,0);       
			
			// Example: four or more samples and final - prethodnapozicija = (1, 0.5, 0) give an
			// impulse of (8, 4, 0). With zero samples polu stays zero and no force is added.
			if(prosokrozZapamtiVreme>3)                 //mislim da ovo sprecava da se ne probuse druge stvari u kodu
			{
				polu=final-prethodnapozicija;
			}
			else if(prosokrozZapamtiVreme>0)     //paziti da nikad ne ispadne polu.normalized jednako 0 ili greska
			{
				polu=final-pocetnaPozicijaKlika;
			}
			
			silatjimpuls=koeficijent*polu;
			
			// Example: polu (0.6, 0.6, 0) scales to (4.8, 4.8, 0), which lies about 0.28 from (5,
			// 5, 0) and so becomes (35, 5, 0).
			if((uporedniVektor1-silatjimpuls).magnitude<1)
			{
				silatjimpuls=impulsVektor1;
			}
			else if((uporedniVektor2-silatjimpuls).magnitude<1)
			{
				silatjimpuls=impulsVektor2;
			}
			else if((uporedniVektor3-silatjimpuls).magnitude<1)
			{
				silatjimpuls=impulsVektor3;
			}
			else if((uporedniVektor4-silatjimpuls).magnitude<1)
			{
				silatjimpuls=impulsVektor4;
			}
			// VelocityChange adds this directly to the velocity, whatever the mass.
			rigidbody.AddForce(silatjimpuls,ForceMode.VelocityChange);
			if(bool_obrtni_moment_kod_ispaljivanja)
			{
				rigidbody.AddTorque(0,0,900,ForceMode.VelocityChange);
			}
		}
		else
		{
			uhvacenabomba=false;
			// Example: 0.2 s since the fast move gives 50 / 0.2 = 250 along the drag direction.
			// The 0.05 s floor caps it at 1000.
			vreme=(Time.time-vremeUmanjilac);
			
			if(vreme<0.05f)
			{
				vreme=0.05f;
			}
			
			koeficijent=koeficijent/vreme;
			koeficijent=50.0f/vreme;
			
			// If final equals startpos, normalized gives zero and no impulse is applied.
			silatjimpuls=koeficijent*(final-startpos).normalized;
			
			rigidbody.AddForce(silatjimpuls,ForceMode.Impulse);
		}
	}
	void OnCollisionEnter(Collision o)
	{
	
			// The first hit explodes only if an x or y component of the relative velocity exceeds
			// 100 in size.
			if(aktiviranspolja)
			{
				aktiviranspolja=false;
				if(o.relativeVelocity.x>100||o.relativeVelocity.x<-100||o.relativeVelocity.y>100||o.relativeVelocity.y<-100)
				{
					Eksplozija();
				}
			}
			else
			{				
				if(o.relativeVelocity.x>100||o.relativeVelocity.x<-100||o.relativeVelocity.y>100||o.relativeVelocity.y<-100)
				{
					Eksplozija();
				}
				else if(rigidbody.velocity.magnitude<10)
				{
					if(o.relativeVelocity.x>70||o.relativeVelocity.x<-70||o.relativeVelocity.y>70||o.relativeVelocity.y<-70)
					{
						if(o.gameObject.CompareTag("lutka"))
						{
							Eksplozija();
						}
					}
				}
			}
	}
	
	void OnCollisionStay(Collision o)
	{

	}
	void Eksplozija()
	{
		AktivirajPartikleZaEksploziju();
		// Every collider within 20 units of the centre is collected, including this object's own.
		Collider[] kolajderi = Physics.OverlapSphere(transform.position, radiusDemidza);
		DodeliDamageISilu(kolajderi);
		IskljuciObjekat();
	}
	/// <summary>
	/// Resets physics, puts the object back under tatko and deactivates it; deactivation also stops
	/// running coroutines, and OnEnable re-arms it later.
	/// </summary>
	void IskljuciObjekat()
	{
		gameObject.rigidbody.isKinematic=false;
		rigidbody.velocity=Vector3.zero;
		rigidbody.angularVelocity=Vector3.zero;
		transform.parent=tatko;
		transform.collider.enabled=true;
		gameObject.SetActive(false);
	}
	void AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}
	void DodeliDamageISilu(Collider[] kolajderi)
	{
		// Damage is sent once per explosion, however many "lutka" colliders are in range, while
		// each one is still pushed.
		jednomdamage=true;
		for (int i = 0; i < kolajderi.Length; i++)
		{
			if(kolajderi[i].gameObject.CompareTag("lutka"))
			{
				if(jednomdamage)
				{
					jednomdamage=false;
					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				}
				kolajderi[i].rigidbody.AddExplosionForce(100000,transform.position,30);
			}
			else if(kolajderi[i].transform!=transform && kolajderi[i].rigidbody)
			{
				kolajderi[i].rigidbody.AddExplosionForce(50000,transform.position,30);
			}
		}
	}
	
	void NulirajBrzinu()
	{
		rigidbody.velocity=Vector3.zero;
		rigidbody.angularVelocity=Vector3.zero;
	}
	
	IEnumerator Odbrojavanje()
	{
		// Started by name, so StopCoroutine("Odbrojavanje") in UhvacenaBomba can cancel it on a
		// new grab.
		yield return new WaitForSeconds(vremeEksplozija);
		Eksplozija();
	}
}
