/*
 * When a "lutka" touches it, finds all colliders within radius 10 of the fixed world point
 * (0,-7,0), sends one Damage, launches them upward, triggers a pooled explosion and plays the
 * launch sound.
 */
using UnityEngine;

public class KontrolerTrampolina : MonoBehaviour {
	
	public PoolBoy BazenEksplozije;
	public bool upgrade_ovana;
	public GameObject KontrolerHealth;
	
	
	private float radiusDemidza = 10;
	private Vector3 pozicija_odakle_se_gleda_sfera = new Vector3(0,-7,0);
	
	private bool jednomdamage = true;
	
	public int r_b_oruzja = 1;
	
	public bool zvuk_lansiranja;
	public GameObject Kontroler_zvuka;

	void OnCollisionEnter(Collision o){
		
		if(o.gameObject.CompareTag("lutka")){
			Collider [] kolajderi = Physics.OverlapSphere(pozicija_odakle_se_gleda_sfera, radiusDemidza);
			DodeliDamageISilu(kolajderi);
			AktivirajPartikleZaEksploziju(o.transform.position);
			if(zvuk_lansiranja && EkranSettings.zvuk)
				Kontroler_zvuka.SendMessage("Puca", r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	void AktivirajPartikleZaEksploziju(Vector3 pozicija){
		BazenEksplozije.Aktiviraj(pozicija);		
	}
	
	void DodeliDamageISilu(Collider [] kolajderi){
		jednomdamage = true;
		// jednomdamage allows one Damage per collision, but every "lutka" collider's rigidbody
		// gets the 5000 upward impulse.
		for(int i = 0; i < kolajderi.Length;i++){
			if(kolajderi[i].gameObject.CompareTag("lutka")){
				if(jednomdamage){
					jednomdamage = false;

					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
					
				}
				kolajderi[i].rigidbody.AddForce(new Vector3(0,5000,0), ForceMode.Impulse);
				
			}
		}
	}
}
