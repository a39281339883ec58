/*
 * Runs one pooled projectile from launch until it returns to its pool parent. Enabling resets it
 * to a flying state, shows its trail and starts a 40 s fallback timeout. The first collision
 * sticks it to what it hit by making it kinematic, disabling its colliders and reparenting it. It
 * then deals damage, applies push, spawns particles and sends mission or sound messages depending
 * on the hit tag. SkloniIliUnisti later returns the projectile to tatko and deactivates it. The
 * kolizija flag limits hit handling to once per activation and decides whether cleanup may
 * deactivate it.
 */
using UnityEngine;
using System.Collections;

public class KontrolerStrele : MonoBehaviour {
	public GameObject KontrolerHealth;
	public Transform tatko;
	public int r_b_oruzja = 5;
	/// <summary>
	/// Set on the first hit. Later hits skip handling, and the cleanup routines return the object
	/// only while this is set.
	/// </summary>
	private bool kolizija;
	public bool vise_kolajdera;
	private Collider [] nizKolajdera;
	public int koeficijentsile = 100;
	public bool bool_ekseri;
	public bool bool_animacija_na_obj;
	public bool bool_partikle_zalepi_na_lika;
	public GameObject partikli_za_lepenje;
	public bool deaktiviraj_pri_udaru_i_aktiviraj_na_startu;
	public GameObject osnovno_oruzje;
	public bool partikli_za_udarac_uopste;
	public bool partikli_za_udarac_u_lika;
	public bool partikli_za_udarac_u_lika_levo_desno;
	public PoolBoy Bazen_Partikli_za_udarac_u_lika_Levo;
	public PoolBoy Bazen_Partikli_za_udarac_u_lika_Desno;
	public PoolBoy Bazen_Partikli_za_udarac_uopste;
	public PoolBoy Bazen_Partikli_za_udarac_u_lika;
	public Transform vrh_strele;
	public GameObject Misije_Glavna;
	public GameObject trail;
	public bool bool_spiky_rod;
	public bool bool_crossbow;
	public GameObject trail2;
	public bool zvuk_bacanja;
	public GameObject Kontroler_zvuka;
	public bool zvuk_uboda;

	
	private void OnEnable() {
		// With bool_ekseri, only the flag is reset here; physics and colliders are left as they
		// are.
		if(!bool_ekseri){
		kolizija = false;
		gameObject.rigidbody.isKinematic = false;
		if(!vise_kolajdera)
			transform.collider.enabled = true;
		else{
		// AktivirajKolajdere in multi-collider mode relies on this array having been filled here
		// first.
		nizKolajdera = transform.GetComponents<BoxCollider>();
		for(int i=0;i<nizKolajdera.Length;i++)
			nizKolajdera[i].enabled = true;
		}
		}
		else
		kolizija = false;	
		if(bool_partikle_zalepi_na_lika && !deaktiviraj_pri_udaru_i_aktiviraj_na_startu){
			partikli_za_lepenje.SendMessage("SkloniIliUnistiFja",SendMessageOptions.DontRequireReceiver);
		}
		if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu && !osnovno_oruzje.activeInHierarchy){
			osnovno_oruzje.SetActive(true);
			partikli_za_lepenje.SetActive(false);
		}
		
		if(zvuk_bacanja && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Bacanje", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
		
		
		Ukljuci_Trail();
		// Stopping before starting keeps repeated enables from running two timeouts. Starting by
		// name is what lets StopCoroutine find it.
		StopCoroutine("CekajPaSkloniIliUnisti");
		StartCoroutine("CekajPaSkloniIliUnisti");
	}
	
	IEnumerator CekajPaSkloniIliUnisti ()
	{
		// Fallback for a projectile that never stuck: after 40 s it is stopped and returned
		// regardless of kolizija.
		yield return new WaitForSeconds(40);
		if(!rigidbody.isKinematic){
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
			gameObject.rigidbody.isKinematic = false;
			transform.parent = tatko;
			AktivirajKolajdere(true);
		gameObject.SetActive(false);		
	}	
	
	void OnCollisionEnter(Collision o) {
		if(!kolizija){
		kolizija = true;
		rigidbody.isKinematic = true;
			AktivirajKolajdere(false);
		if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu){
			osnovno_oruzje.SetActive(false);
		}
		
		if(o.gameObject.CompareTag("lutka")){
			transform.parent = o.transform;
			KontrolerHealth.SendMessage("Damage" , r_b_oruzja);
			// The impulse is koeficijentsile times the vector from the projectile to the hit body.
			// At the default 100 and a distance of 1 unit, the impulse is 100.
			o.rigidbody.AddForce(koeficijentsile*(o.transform.position - this.transform.position), ForceMode.Impulse);
			if(bool_partikle_zalepi_na_lika){
				if(!partikli_za_lepenje.activeInHierarchy){
					partikli_za_lepenje.SetActive(true);
					// The offset is relative to the particles' current parent. Assigning the new
					// parent at 365 keeps the resulting world position.
					partikli_za_lepenje.transform.localPosition = new Vector3(-3,0,0);
					partikli_za_lepenje.transform.localRotation = new Quaternion(0,0,0,0);}
				else
				{
					if(deaktiviraj_pri_udaru_i_aktiviraj_na_startu)
						partikli_za_lepenje.transform.localPosition = new Vector3(-3,0,0);
					else
						partikli_za_lepenje.transform.localPosition = new Vector3(-5,0,0);				
				}
				
				partikli_za_lepenje.transform.parent = transform.parent;
				partikli_za_lepenje.SendMessage("StartujKorutinu");}
			if(partikli_za_udarac_u_lika){
				Aktiviraj_Partikle_za_udarac_u_lika(vrh_strele.position);}
			if(partikli_za_udarac_u_lika_levo_desno){
				// The left or right pool is chosen by which side of the hit body the projectile is
				// on. The particles spawn 3 units along the projectile's local x.
				if(transform.position.x > o.transform.position.x)
					Bazen_Partikli_za_udarac_u_lika_Levo.Aktiviraj(transform.TransformPoint(new Vector3(3,0,0)));
				else
					Bazen_Partikli_za_udarac_u_lika_Desno.Aktiviraj(transform.TransformPoint(new Vector3(3,0,0))); }
			

			
			// DontRequireReceiver avoids an error if Misije_Glavna lacks the method.
			if(r_b_oruzja == 88 || r_b_oruzja == 224)//STRELA, CIJI JE r_b_oruzja == 88 trenutno, ali kada dobije novi r_b_oruzja ili u slucaju spear
					Misije_Glavna.SendMessage("Misija_I_rb_11",1, SendMessageOptions.DontRequireReceiver);
			if(r_b_oruzja == 99 || r_b_oruzja == 185)//ZA KUBURE
					Misije_Glavna.SendMessage("Misija_I_rb_69",1, SendMessageOptions.DontRequireReceiver);
			
			if(zvuk_uboda && EkranSettings.zvuk){
				Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(o.gameObject.CompareTag("oruzje")){
			// Sticks to the parent of the hit weapon, not to the weapon itself.
			gameObject.transform.parent = o.transform.parent;
			o.rigidbody.AddForce(koeficijentsile*(o.transform.position - this.transform.position), ForceMode.Impulse);
			if(r_b_oruzja == 88 || r_b_oruzja == 224)//STRELA
					Misije_Glavna.SendMessage("Resetuj_Misiju_I_rb_11", SendMessageOptions.DontRequireReceiver);
		}
		else{
			if(partikli_za_udarac_uopste){
				Aktiviraj_Partikle_za_udarac_uopste(vrh_strele.position);
			if(r_b_oruzja == 88 || r_b_oruzja == 224)//STRELA
					Misije_Glavna.SendMessage("Resetuj_Misiju_I_rb_11", SendMessageOptions.DontRequireReceiver);
			}
			else if(r_b_oruzja == 88 || r_b_oruzja == 224)//STRELA
					Misije_Glavna.SendMessage("Resetuj_Misiju_I_rb_11", SendMessageOptions.DontRequireReceiver);
		}
		
		
		// Started by name so that SkloniIliUnistiFja can stop it.
		StartCoroutine("SkloniIliUnisti");
		}
		// Runs on every collision, not just the first.
		Iskljuci_Trail_Posle_Kolizije();
	}
	
	void OnCollisionExit(Collision o) {
		
		
	}
	
	
	
	/// <summary>
	/// Re-freezes the projectile every 0.2 s for 2 s, then waits 5 s more, about 7 s in total. It
	/// deactivates the projectile only if it is still marked as hit.
	/// </summary>
	IEnumerator SkloniIliUnisti()
	{ 	
		if(bool_animacija_na_obj)
			animation.Stop();
		int i = 0;
		while(i < 10){
		yield return new WaitForSeconds(0.2f);
			if(!rigidbody.isKinematic){
			AktivirajKolajdere(false);
			rigidbody.isKinematic = true;}
			
			i++;
		}
			yield return new WaitForSeconds(5);
			
		if(kolizija){	
			gameObject.rigidbody.isKinematic = false;
			transform.parent = tatko;
			AktivirajKolajdere(true);
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Immediate form of SkloniIliUnisti, reached by message. An unhit projectile is only frozen
	/// with its colliders off; a hit one is also returned and deactivated.
	/// </summary>
	public void SkloniIliUnistiFja(){
		
		StopCoroutine("SkloniIliUnisti");
		if(!gameObject.rigidbody.isKinematic){
			AktivirajKolajdere(false);
			gameObject.rigidbody.isKinematic = true;}
		if(kolizija){	
			gameObject.rigidbody.isKinematic = false;
			transform.parent = tatko;
			AktivirajKolajdere(true);
			gameObject.SetActive(false);
		}
	}
	
	private void AktivirajKolajdere(bool trueilifalse){
		if(!vise_kolajdera)
			transform.collider.enabled = trueilifalse;
		else {
			for(int i=0;i<nizKolajdera.Length;i++)
				nizKolajdera[i].enabled = trueilifalse;
		}
	}
	
	private void Aktiviraj_Partikle_za_udarac_u_lika(Vector3 pozicija){
	Bazen_Partikli_za_udarac_u_lika.Aktiviraj(pozicija);
	}
	
	private void Aktiviraj_Partikle_za_udarac_uopste(Vector3 pozicija){
		Bazen_Partikli_za_udarac_uopste.Aktiviraj(pozicija);
	}
	
	
	private void Iskljuci_Trail_Posle_Kolizije(){
		StartCoroutine("Trail");
	}
	
	/// <summary>
	/// Hides the trails 0.2 s after impact.
	/// </summary>
	IEnumerator Trail(){
		yield return new WaitForSeconds(0.2f);
		if(!bool_spiky_rod)
			trail.SetActive(false);
		
		if(bool_crossbow)
			trail2.SetActive(false);
		
	}
	
	private void Ukljuci_Trail(){
		if(!bool_spiky_rod)
			trail.SetActive(true);
			
	}
	
	/// <summary>
	/// Shows the second trail only for the crossbow.
	/// </summary>
	private void Upali_p(){
		
		if(bool_crossbow)
			trail2.SetActive(true);
	}

}
