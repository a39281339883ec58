/*
 * Runs a pooled projectile that damages a "lutka" at most once per activation and pushes it away.
 * It returns to the pool by parking at (200,200,0), moving under tatko and deactivating, either
 * after vreme_aktivno seconds or, in the glowing mode, on its first collision of any kind.
 */
using UnityEngine;
using System.Collections;

public class KontrolerKamenKatapult : MonoBehaviour {
	private bool jednomdamage = true;
	public float koeficijentsile = 10;
	public GameObject KontrolerHealth;
	public bool bool_uzareno_kamenje;
	public PoolBoy BazenEksplozije;
	public bool zvuk_eksplozije;
	public GameObject Kontroler_zvuka;
	
	
	private bool dozvoljen_damage = true;
	public Transform tatko;
	
	public float vreme_aktivno = 10;
	
	public int r_b_oruzja = 5;
	
	void OnEnable(){
		dozvoljen_damage = true;
		
		StopCoroutine("Zivot");
		StartCoroutine("Zivot");
	}
	
	IEnumerator Zivot(){
		yield return new WaitForSeconds(vreme_aktivno);
		transform.position = new Vector3(200,200,0);
		transform.parent = tatko;
		gameObject.SetActive(false);
		
	}
	
	void OnCollisionEnter(Collision o){
		
		// Reset on every collision, so only dozvoljen_damage limits repeated damage within one
		// activation.
		jednomdamage = true;
		
		
		if(bool_uzareno_kamenje == false){
			if(o.gameObject.CompareTag("lutka")){
				// In normal mode a hit counts only above a speed of 12. The push scales the offset
				// between the bodies: with koeficijentsile 10 and an offset of (1,0,0), the
				// impulse is (10,0,0).
				if(rigidbody.velocity.magnitude >12 && jednomdamage && dozvoljen_damage){
					dozvoljen_damage = false;
					jednomdamage = false;
					
					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
					o.rigidbody.AddForce(koeficijentsile * (o.transform.position - transform.position), ForceMode.Impulse);
					
					
					
					//zvuk
					if(zvuk_eksplozije && EkranSettings.zvuk)
						Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
				
			}
		}else{
			// The glowing branch does not check dozvoljen_damage, and it despawns even when the
			// hit is not a "lutka".
			if(o.gameObject.CompareTag("lutka") && jednomdamage){
				dozvoljen_damage = false;
				KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				o.rigidbody.AddForce(koeficijentsile * (o.transform.position - transform.position), ForceMode.Impulse);
				
			}
			
			if(zvuk_eksplozije && EkranSettings.zvuk)
				Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			StopCoroutine("Zivot");
			AktivirajPartikleZaEksploziju();
			
			transform.position = new Vector3(200,200,0);
			transform.parent = tatko;
			gameObject.SetActive(false);
			
			
		}
		
	}
	
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);

		
	}
	
	
}
