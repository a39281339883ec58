/*
 * Lets the player drag a weapon with the mouse and strike objects tagged "lutka". A click on the
 * object takes the shared click permission in Podesavanja, turns off gravity and raises drag.
 * While the button is held, Update moves the object to the cursor, adds impulses toward it and
 * tilts it about z by how far it has moved sideways since the grab. Releasing the button hands
 * back the permission and restores gravity. Hits on "lutka" deal damage above a speed limit and
 * push both bodies apart, with a one-second cooldown; an optional fire child flips with the
 * weapon's angle.
 */
using UnityEngine;
using System.Collections;

public class KontrolerVatreniMac : MonoBehaviour 
{
	public GameObject KontrolerHealth;
	private Vector3 pocetnaPozicijaKlika = new Vector3(0f, 0f, 0f);
	private Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
	private Vector3 razlikaVektora = new Vector3(0f, 0f, 0f);
	private float koeficijentSile = 8f;
	
	private float pocetnaRotacijaZ = 90f;
	private float granicaRotacije;
	private float koeficijentRotacije = 1.5f;
	
	private bool kliknutamotka = false;
	
	private Vector3 tempVektorZaKolajder;
	private int indeksoruzja;

	
	/// <summary>
	/// Static, so every instance shares this setting.
	/// </summary>
	private static bool prati_silom = true;
	
	
	
	private float granicnaBrzina = 70f;
	private bool booldodajsilu = true;
	
	private bool kolizijaslutkom = false;
	private int kolicinadamagea = 5;
	
	public bool vatrenimac;
	public Transform globalVatra;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				if (hit.transform == transform) 
				{
					// Clearing the shared flag stops objects that check it from starting another
					// grab until this one is released.
					Podesavanja.dozvoljenklik = false;
					
					pocetnaPozicijaKlika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					
					rigidbody.useGravity=false;
					rigidbody.drag=5f;
					kliknutamotka= true;
					
					
				}
			}
		}
		// Only the instance that started the grab restores the shared flag, because kliknutamotka
		// gates this branch.
		if(Input.GetMouseButtonUp(0) && kliknutamotka== true)
		{
			kliknutamotka = false;
			
			Podesavanja.dozvoljenklik = true;
			
			rigidbody.useGravity=true;
			rigidbody.drag=1f;
			
		}
		
		if(kliknutamotka)
		{
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z = 0f;
			
			// The difference is taken before the position changes, so it is this frame's jump from
			// the old position to the cursor.
			razlikaVektora = pozicijaklika - this.transform.position;
			
			
			
			this.transform.position = pozicijaklika;
			
			if(prati_silom)
			{
				if(booldodajsilu)
				{
					// The flag keeps one DodajSilu running at a time, so impulses come at most
					// every 0.1 s.
					booldodajsilu = false;
					StartCoroutine(DodajSilu());
				}
			}
			else
			{
				if(pozicijaklika.y > -15f && pozicijaklika.y > +20f)
				{
					transform.position = pozicijaklika;
				}
			}
			
			
			
			
			
			
			#region Rotiracija
			
			
			
			// Example: with a grab at x=0 and the object now at x=4, the target angle is 90 +
			// 1.5*(0-4) = 84 degrees.
			granicaRotacije = pocetnaRotacijaZ + koeficijentRotacije *(pocetnaPozicijaKlika.x - transform.position.x);
			
			
			// Rotating by the exact gap sets the z angle onto granicaRotacije in a single step
			// instead of easing toward it.
			if(transform.rotation.eulerAngles.z < granicaRotacije)
			{
				float temp = granicaRotacije - transform.rotation.eulerAngles.z;
				
				transform.Rotate(0f, 0f, temp);
			}
			else if(transform.rotation.eulerAngles.z > granicaRotacije)
			{
				float temp = transform.rotation.eulerAngles.z - granicaRotacije;
				
				transform.Rotate(0f, 0f, -temp);
			}
			
			#endregion
		}



		
		if(vatrenimac)
		{
			// For z angles between 90 and 190 the fire child faces one way at local y -0.5;
			// otherwise it flips to face the other way at +0.5.
			if(transform.rotation.eulerAngles.z > 90 && transform.rotation.eulerAngles.z < 190)
			{globalVatra.transform.localEulerAngles = new Vector3(90f, 90f, 0f); globalVatra.transform.localPosition = new Vector3(globalVatra.transform.localPosition.x, -0.5f, globalVatra.transform.localPosition.z);}
			else{globalVatra.transform.localEulerAngles = new Vector3(-90f, 90f, 0f); globalVatra.transform.localPosition = new Vector3(globalVatra.transform.localPosition.x, 0.5f, globalVatra.transform.localPosition.z);}
		}

	}
	
	
	IEnumerator DodajSilu() 
	{
		// The impulse grows with the square of the offset: an offset of length 2 gives a magnitude
		// of 8*2*2 = 32 along it.
		rigidbody.AddForce(koeficijentSile * razlikaVektora * razlikaVektora.magnitude , ForceMode.Impulse);
		yield return new WaitForSeconds(0.1f);
		booldodajsilu = true;
	}
	
	void ProveriDalJeUnutra()
	{
		if(transform.position.x < 30 && transform.position.x > -30 && transform.position.y < 30 && transform.position.y > -30 )
		{
			
		}
		else
		{
			
		 	rigidbody.useGravity = false;
		 	rigidbody.velocity = Vector3.zero;
		 	rigidbody.angularVelocity = Vector3.zero;
		 	transform.position = new Vector3(200f, 200f, 100f);
		 	transform.rotation = new Quaternion(0f, 0f, 0f ,0f);
			
		}
	}
	
	
	void OnCollisionEnter(Collision o)
	{
		if(!kolizijaslutkom && o.gameObject.CompareTag("lutka"))
		{	
			Collider kolajderLutke = o.collider;
			// CekCek sets kolizijaslutkom before its first yield, so further "lutka" hits are
			// ignored for one second.
			StartCoroutine("CekCek");
			DodeliDamageISilu(kolajderLutke, o.relativeVelocity.magnitude);

		}
		else
		{
			
		}
	}
	
	
	IEnumerator CekCek      ()
	{
		kolizijaslutkom = true;
		yield return new WaitForSeconds(1);	
		kolizijaslutkom = false;
	}
	
	
	void DodeliDamageISilu(Collider kolajder, float brzina)
	{
		// Damage needs a speed above 70, but the pushes below are applied on every accepted hit.
		if(brzina > granicnaBrzina)
		{KontrolerHealth.SendMessage("Damage", kolicinadamagea); }
		
		// Equal and opposite impulses of 2 × speed × offset push the target away and this weapon
		// back.
		kolajder.rigidbody.AddForce(2f*brzina*(kolajder.transform.position - this.transform.position), ForceMode.Impulse);
		rigidbody.AddForce(-2f * brzina * (kolajder.transform.position - this.transform.position), ForceMode.Impulse);
	}
	
	
	
}
