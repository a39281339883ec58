/*
 * Handles a bullet's first collision. On hitting an object tagged lutka, it damages the character
 * through KontrolerHealth or, by chance, freezes it; on other hits it can blast nearby
 * rigidbodies. It then spawns effects and destroys itself. The freeze chance is tracked through
 * KontrolerFreezeGun.int_upravo_zaledjen, so two damaging hits must follow each freeze.
 */
using UnityEngine;
using System.Collections;

public class KontrolerFreezeMetka : MonoBehaviour {
	
	Vector3 smer_sile = new Vector3(0,0,0);
	public float odozdo = 5;
	public float koeficijent = 5;
	float granica_random = 5;
	
	public GameObject KontrolerHealth;
	
	public bool bool_eksplozivna_sila;
	public float eksplozija;
	public float radijus;
	
	public bool bool_partikli_za_metak;	
	public GameObject pref_partikli_za_metak_u_patos;
	GameObject partikli_za_metak;
	
	public bool bool_partikli_udarac_u_lika;
	public GameObject pref_partikli_za_metak_u_lika;
	GameObject partikli_za_metak_u_lika;
	
	public bool bool_rotiraj_u_pravcu_kretanja;
	public float offset_ugao;
	
	bool kolizija;
	
	float mali_random;
	
	Vector3 brzina = new Vector3(0,0,0);
	public float koeficijent_sile_za_lutku = 2;
	
	bool bool_pogodak;
	
	public bool bool_eksplozija_udara;
	public PoolBoy BazenEksplozije;
	
	public bool bool_bazuka;
	public int r_b_oruzja = 2;
	
	public bool bool_rucno_pozicioniraj_partikle;
	public Transform obj_pozicija_za_partikle;
	
	/// <summary>
	/// When enabled, turns the bullet to face its velocity in the xy plane, plus offset_ugao
	/// degrees.
	/// </summary>
	void Update () {
		if(bool_rotiraj_u_pravcu_kretanja == true){
			float angle = 57.3f * Mathf.Atan2(rigidbody.velocity.y,rigidbody.velocity.x) + offset_ugao;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
	
	void Start () {
		
	}
	/// <summary>
	/// Re-arms the one-hit guard each time the object is enabled.
	/// </summary>
	void OnEnable(){
		kolizija = false;
	}
	
	void OnCollisionEnter(Collision o){
		// Only the first contact is handled; the velocity is saved before being zeroed, so the
		// push on the doll uses the impact speed.
		if(kolizija == false){
			kolizija = true;
		
			brzina = gameObject.rigidbody.velocity;
			gameObject.rigidbody.velocity = Vector3.zero;
			
			bool_pogodak = false;
			if(o.gameObject.CompareTag("lutka")){
				bool_pogodak = true;
			}
			
			if(bool_eksplozivna_sila == true){
				// Blast impulse for non-doll hits, or for every hit when the bazooka flag is set.
				// Each rigidbody within radijus gets koeficijent times a direction whose x is its
				// offset from the bullet and whose y is odozdo minus its world y. Both parts are
				// shifted by one random value within plus or minus 5.
				if(bool_pogodak == false || bool_bazuka==true){
					Collider[] colliders = Physics.OverlapSphere(transform.position,radijus);
					for(int i = 0;i<colliders.Length;i++){
						if(colliders[i].rigidbody){
							
							mali_random = Random.Range(-granica_random,granica_random);
							
							smer_sile.x = colliders[i].transform.position.x-transform.position.x+mali_random;
							smer_sile.y = odozdo-colliders[i].transform.position.y+mali_random;
							smer_sile.z = 0;
							
							colliders[i].rigidbody.AddForce(koeficijent*smer_sile,ForceMode.Impulse);
						}
					}
				}
			}
			
			if(bool_pogodak == true){
				if(bool_bazuka == false){
					o.rigidbody.AddForce(koeficijent_sile_za_lutku*brzina,ForceMode.Impulse);
				}
				int temp_random = Random.Range(0,10);
				// A 20% freeze roll (0 or 1 out of 0 to 9), allowed only when the counter is 0. A
				// freeze sets the counter to 1; the next hit moves it to 2 and the one after back
				// to 0, and both of those hits deal Damage. The earliest new freeze is therefore
				// on the third hit.
				if(temp_random < 2 && KontrolerFreezeGun.int_upravo_zaledjen == 0){
					KontrolerFreezeGun.int_upravo_zaledjen++;
					this.KontrolerHealth.SendMessage("ZalediLika");
				}
				else{
					if(KontrolerFreezeGun.int_upravo_zaledjen == 1){
						KontrolerFreezeGun.int_upravo_zaledjen++;
					}
					else{
						KontrolerFreezeGun.int_upravo_zaledjen = 0;
					}
					this.KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				}
				
				
				
				if(bool_partikli_udarac_u_lika == true){
					partikli_za_metak_u_lika = Instantiate(pref_partikli_za_metak_u_lika) as GameObject;
					partikli_za_metak_u_lika.transform.position = transform.position;
					partikli_za_metak_u_lika.SetActive(true);
				}
			}
			else{
				if(bool_partikli_za_metak == true){
					partikli_za_metak = Instantiate(pref_partikli_za_metak_u_patos) as GameObject;
					partikli_za_metak.transform.position = transform.position;
					partikli_za_metak.SetActive(true);
				}
			}
			if(bool_eksplozija_udara == true){
				AktivirajPartikleZaEksploziju();
			}
			
			Destroy(this.gameObject);
		}
	}
	void OnCollisionExit(Collision o){
		
	}
	IEnumerator testttt(){
		yield return new WaitForSeconds(0.02f);
		Destroy(this.gameObject);
	}
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);
	}
}
