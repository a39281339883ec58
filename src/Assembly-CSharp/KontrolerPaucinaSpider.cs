/*
 * Drives a pooled projectile that sticks to the first thing it hits. On enable it resets its
 * scale, physics and colliders, and starts a 40-second timeout that puts it back under tatko and
 * deactivates it. The first collision freezes and enlarges it. If it hit a "lutka", it is parented
 * to that body, sends Damage to KontrolerHealth and pushes the body. If it hit an "oruzje" object,
 * it is parented to that object's parent. SkloniIliUnisti then returns it about seven seconds
 * later, and SkloniIliUnistiFja returns it at once.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPaucinaSpider : MonoBehaviour
{
	public GameObject KontrolerHealth;
	public Transform tatko;
	
	/// <summary>
	/// Set on the first collision, so OnCollisionEnter acts only once per activation. It also gates
	/// the return to tatko. OnEnable clears it only when bool_ekseri is false.
	/// </summary>
	bool kolizija;
	
	public bool vise_kolajdera;
	private Collider[] nizKolajdera;
	
	
	public bool bool_ekseri;
	public bool bool_animacija_na_obj;
	public int r_b_oruzja=5;
	public int koeficijentsile=100;
	public bool bool_partikle_zalepi_na_lika;
	public GameObject partikli_za_lepenje;
	public bool deaktiviraj_pri_udaru_i_aktiviraj_na_startu;
	public GameObject osnovno_oruzje;
	
	private void OnEnable()
	{
		transform.localScale=new Vector3(0.4f,0.4f,1f);
		if(!bool_ekseri)
		{
			kolizija=false;
			gameObject.rigidbody.isKinematic=false;
			if(!vise_kolajdera)
			{
				transform.collider.enabled=true;
			}
			else
			{
				// AktivirajKolajdere later toggles this same cached array.
				nizKolajdera=transform.GetComponents<BoxCollider>();
				for(int i=0;i<nizKolajdera.Length;i++)
				{
					nizKolajdera[i].enabled=true;
				}
			}
		}
		if(bool_partikle_zalepi_na_lika&&!deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
		{
			partikli_za_lepenje.SendMessage("SkloniIliUnistiFja");
		}
		if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu&&!osnovno_oruzje.activeInHierarchy)
		{
			osnovno_oruzje.SetActive(true);
			partikli_za_lepenje.SetActive(false);
		}
		// Stopping by name first keeps a single timeout running across re-enables. Only coroutines
		// started by string can be stopped by string.
		StopCoroutine("CekajPaSkloniIliUnisti");
		StartCoroutine("CekajPaSkloniIliUnisti");
	}
	

	
	
	IEnumerator CekajPaSkloniIliUnisti()
	{
		yield return new WaitForSeconds(40f);
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		gameObject.rigidbody.isKinematic=false;
		transform.parent=tatko;
		AktivirajKolajdere(true);
		gameObject.SetActive(false);
	}
	
	
	void OnCollisionEnter(Collision o)
	{
		if(!kolizija)
		{
			kolizija=true;
			AktivirajKolajdere(false);
			if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
			{
				osnovno_oruzje.SetActive(false);
			}
			transform.localScale=new Vector3(4f,4f,1f);
			// Kinematic keeps it fixed, so after reparenting it moves with whatever it hit.
			rigidbody.isKinematic=true;
			if(o.gameObject.CompareTag("lutka"))
			{
				transform.parent=o.transform;
				KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				// The impulse runs from the projectile toward the hit body and is scaled by
				// koeficijentsile. For example, centers 0.5 units apart with a factor of 100 give
				// an impulse of length 50.
				o.rigidbody.AddForce(koeficijentsile*(o.transform.position-transform.position),ForceMode.Impulse);
				if(bool_partikle_zalepi_na_lika)
				{
					if(!partikli_za_lepenje.activeInHierarchy)
					{
						partikli_za_lepenje.SetActive(true);
						partikli_za_lepenje.transform.localPosition=new Vector3(-3,0,0);
						partikli_za_lepenje.transform.localRotation=new Quaternion(0,0,0,0);
					}
					else
					{
						if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
						{
							partikli_za_lepenje.transform.localPosition=new Vector3(-3,0,0);
						}
						else
						{
							partikli_za_lepenje.transform.localPosition=new Vector3(-5,0,0);	
						}
					}
					// The particles take the hit body as parent, the same parent just given to the
					// projectile.
					partikli_za_lepenje.transform.parent=transform.parent;
					partikli_za_lepenje.SendMessage("StartujKorutinu");
				}
			}
			else if(o.gameObject.CompareTag("oruzje"))
			{
				gameObject.transform.parent=o.transform.parent;
				o.rigidbody.AddForce(koeficijentsile*(o.transform.position-transform.position),ForceMode.Impulse);
			}
			StartCoroutine("SkloniIliUnisti");
		}
	}
	
	void OnCollisionExit(Collision o)
	{
	}
	
	IEnumerator SkloniIliUnisti()
	{
		if(bool_animacija_na_obj)
		{
			animation.Stop();
		}
		// Checks every 0.2 s for two seconds and freezes the projectile again if it is no longer
		// kinematic. The 5-second wait follows, about 7 s in total.
		for(int i=0;i<10;i++)
		{
			yield return new WaitForSeconds(0.2f);
			if(!rigidbody.isKinematic)
			{
				AktivirajKolajdere(false);
				rigidbody.isKinematic=true;
			}
		}
		yield return new WaitForSeconds(5f);
		// Returns the object to tatko only while it is still marked as hit.
		if(kolizija)
		{
			gameObject.rigidbody.isKinematic=false;
			transform.parent=tatko;
			AktivirajKolajdere(true);
			gameObject.SetActive(false);
		}		
	}
	
	
	public void SkloniIliUnistiFja()
	{
		// Cancels the delayed return and performs the same return at once.
		StopCoroutine("SkloniIliUnisti");
		if(!gameObject.rigidbody.isKinematic)
		{
			AktivirajKolajdere(false);
			gameObject.rigidbody.isKinematic=true;
		}
		if(kolizija)
		{
			gameObject.rigidbody.isKinematic=false;
			transform.parent=tatko;
			AktivirajKolajdere(true);
			gameObject.SetActive(false);
		}		
	}
	
	/// <summary>
	/// With vise_kolajdera set it toggles every cached box collider; otherwise it toggles the
	/// single collider.
	/// </summary>
	void AktivirajKolajdere(bool trueilifalse)
	{
		if(!vise_kolajdera)
		{
			transform.collider.enabled=trueilifalse;
		}
		else
		{
			for(int i=0;i<nizKolajdera.Length;i++)
			{
				nizKolajdera[i].enabled=trueilifalse;
			}
		}
	}
}
