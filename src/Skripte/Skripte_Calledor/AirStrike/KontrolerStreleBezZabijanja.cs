/*
 * Pooled projectile that handles only its first collision: it turns kinematic, damages and pushes
 * a "lutka" target or just pushes an "oruzje" object, and may place partikli_za_lepenje at the
 * hit. SkloniIliUnisti then returns it under tatko and deactivates it. OnEnable re-arms physics
 * and one or all box colliders unless bool_ekseri is set, and can restore osnovno_oruzje while
 * hiding the particles.
 */
using UnityEngine;
using System.Collections;

public class KontrolerStreleBezZabijanja : MonoBehaviour 
{
	
	public int Damage = 5;
	public int koeficijentsile = 100;
	/// <summary>
	/// Set on the first collision so later contacts are ignored until OnEnable clears it, which
	/// happens only when bool_ekseri is false.
	/// </summary>
	bool kolizija;
	public GameObject KontrolerHealth;
	public Transform tatko;
	public bool vise_kolajdera;
	private Collider[] nizKolajdera;
	public bool bool_ekseri;
	public bool bool_animacija_na_obj;
	public bool bool_partikle_zalepi_na_lika; 
	public GameObject partikli_za_lepenje;
	public bool deaktiviraj_pri_udaru_i_aktiviraj_na_startu;
	public GameObject osnovno_oruzje;
	
	void OnEnable ()
	{
		if(bool_ekseri == false)
		{
			kolizija = false;
			gameObject.rigidbody.isKinematic = false;
			if(vise_kolajdera == false)
			{
				transform.collider.enabled = true;
			}
			else
			{
				nizKolajdera = transform.GetComponents<BoxCollider> ();
				for(int i = 0; i < nizKolajdera.Length;i++)
				{
					nizKolajdera[i].enabled = true;
				}
			}
		}
		
		// Particles left on the target from an earlier hit are told to run SkloniIliUnistiFja when
		// the projectile is re-enabled.
		if(bool_partikle_zalepi_na_lika && !deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
		{
			partikli_za_lepenje.SendMessage ("SkloniIliUnistiFja", SendMessageOptions.DontRequireReceiver);
		}
		if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
		{
			if(!osnovno_oruzje.activeInHierarchy)
			{
				osnovno_oruzje.SetActive(true);
				partikli_za_lepenje.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnCollisionEnter(Collision o)
	{
		if(!kolizija)
		{
			kolizija = true;
			rigidbody.isKinematic = true; 
			if(o.gameObject.CompareTag("lutka"))
			{
				KontrolerHealth.SendMessage("Damage", Damage); 
				// The impulse scales with the offset between centers: koeficijentsile 100 and
				// offset (1,0,0) give (100,0,0).
				o.rigidbody.AddForce(koeficijentsile*(o.transform.position-transform.position),ForceMode.Impulse);
				if(bool_partikle_zalepi_na_lika)
				{
					if(!partikli_za_lepenje.activeInHierarchy)
					{
						partikli_za_lepenje.SetActive(true);
						partikli_za_lepenje.transform.localPosition = new Vector3(-3f,0f,0f);
						partikli_za_lepenje.transform.localRotation = new Quaternion(0f,0f,0,0f);
					}
					else
					{
						if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
						{
							partikli_za_lepenje.transform.localPosition = new Vector3(-3f,0f,0f);
						}
						else
						{
							partikli_za_lepenje.transform.localPosition = new Vector3(-5f,0f,0f);
						}
					}
					
					// Moving the particles to the projectile's parent lets them stay in place
					// after the projectile returns to the pool.
					partikli_za_lepenje.transform.parent = transform.parent;
					partikli_za_lepenje.SendMessage ("StartujKorutinu");
				}
			}
			else if(o.gameObject.CompareTag("oruzje"))
			{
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
	    // Re-forces kinematic every 0.2 s for 2 s, then waits 5 s more, so a projectile that hit
	    // something returns about 7 s after impact.
	    for (int i = 0;i<  10;i++){
	    	yield return new WaitForSeconds(.2f); 
			if(!rigidbody.isKinematic)
			{
				rigidbody.isKinematic = true;
			}
		}
		yield return new WaitForSeconds(5f); 
		if(kolizija)		
		{
			gameObject.rigidbody.isKinematic = false;
			transform.parent = tatko;
			gameObject.SetActive(false);
		}
		
	}
	
	public void SkloniIliUnistiFja()
	{
		StopCoroutine("SkloniIliUnisti");
		
		if(!gameObject.rigidbody.isKinematic)
		{
			gameObject.rigidbody.isKinematic = true;
		}
		// Returns to the pool only after a collision; otherwise it stays active and kinematic.
		if(kolizija)		
		{
			gameObject.rigidbody.isKinematic = false;
			transform.parent = tatko;
			gameObject.SetActive(false);
		}
	}
}
