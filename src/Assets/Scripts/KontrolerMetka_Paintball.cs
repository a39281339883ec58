/*
 * Drives a paint projectile that handles only its first collision. There it stops and either
 * pushes nearby rigidbodies or pushes and damages an object tagged "lutka". It then draws a new
 * shared random color index and can spawn pooled explosion particles. It can also attach several
 * pooled particles to whatever it hit before destroying itself.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMetka_Paintball : MonoBehaviour {
	public GameObject KontrolerHealth;
	public int r_b_oruzja=2;
	public bool bool_eksplozivna_sila;
	Vector3 smer_sile=new Vector3(0,0,0);
	public float eksplozija, odozdo=5,koeficijent=5,radijus;
	private float granica_random=5;
	Vector3 brzina=new Vector3(0,0,0);
	public float koeficijent_sile_za_lutku=2;
	public static Color boja;
	public bool bool_lepi_partikle;
	
	private bool kolizija;
	
	private float mali_random;
	bool bool_pogodak;
	
	public bool bool_eksplozija_udara;
	public PoolBoy BazenEksplozije;

	public PoolBoy Partikli_Za_Lepenje;

	public int broj_partikala_za_lepljenje=1;
	public int ofset_za_br_partikala=1;
	public float mali_ofset_za_poz_partikala=0.05f;
	public bool random_broj_partikala;

	/// <summary>
	/// Static, so one value is shared by every projectile. Each first collision overwrites it with
	/// 0 to 6, because integer Random.Range excludes 7.
	/// </summary>
	public static int indeks_random_boje=0;

	void Update(){
	}
	
	void Start(){
		
	}
	
	void OnEnable(){
		kolizija=false;
	}
	
	void OnCollisionEnter(Collision o){
		if (!kolizija) {
			// Stops a second contact from being handled before Destroy takes effect at the end of
			// the frame; OnEnable resets it.
			kolizija=true;
			brzina=gameObject.rigidbody.velocity;
			gameObject.rigidbody.velocity=Vector3.zero;
			bool_pogodak=false;
			if (o.gameObject.CompareTag("lutka")) {
				bool_pogodak=true;
			}
			
			
			// Each rigidbody within radijus gets koeficijent times (x offset plus r, odozdo minus
			// its y plus r, 0), with r drawn per body in ±granica_random.
			if (bool_eksplozivna_sila && !bool_pogodak) {
				Collider[] sudar_sa_objektima = Physics.OverlapSphere(transform.position, radijus);
				for (int i=0; i<sudar_sa_objektima.Length; i++) {
					if(sudar_sa_objektima[i].rigidbody){
						mali_random=Random.Range(-granica_random,granica_random);
						smer_sile.x=sudar_sa_objektima[i].transform.position.x-transform.position.x+mali_random;
						smer_sile.y=odozdo-sudar_sa_objektima[i].transform.position.y+mali_random;
						smer_sile.z=0;
						sudar_sa_objektima[i].rigidbody.AddForce(koeficijent*smer_sile,ForceMode.Impulse);
					}
				}
			}
			if (bool_pogodak) {
				o.rigidbody.AddForce(koeficijent_sile_za_lutku*brzina, ForceMode.Impulse);
				KontrolerHealth.SendMessage("Damage",r_b_oruzja);
			}
			indeks_random_boje=Random.Range(0,7);
			
			

			if (bool_eksplozija_udara) {
				AktivirajPartikleZaEksploziju();
			}
			if(bool_lepi_partikle){
				int a = broj_partikala_za_lepljenje;
				if(random_broj_partikala){
					// The upper bound is excluded, so with 1 and offset 1 the count is 0 or 1. A
					// zero or negative count runs the loop zero times.
					a=Random.Range(broj_partikala_za_lepljenje-ofset_za_br_partikala,broj_partikala_za_lepljenje+ofset_za_br_partikala);
				}
				for(int i=0;i<a;i++){
					// Each point is a random local offset converted to world space, with x in 0 to
					// 2·mali_ofset and y in ±mali_ofset: 0 to 0.1 and ±0.05 at the default.
					// Parenting to the hit transform keeps the particles moving with it.
					Nalepi_Partikle(o.transform, 
					                transform.TransformPoint(new Vector3(Random.Range(0,2*mali_ofset_za_poz_partikala),
					                                                     Random.Range(-mali_ofset_za_poz_partikala,mali_ofset_za_poz_partikala),
					                                                     0)));
				}
			}
			Destroy (gameObject);
		}
	}

	void Nalepi_Partikle(Transform transform_na_koji_da_se_nalepe, Vector3 pozicija){
		Partikli_Za_Lepenje.Aktiviraj_i_Parentuj(pozicija,transform_na_koji_da_se_nalepe);
	}
	
	void OnCollisionExit(Collision o){
	}
	
	IEnumerator testttt(){
		
		
		yield return new WaitForSeconds(0.02f);
		Destroy(gameObject);
	}
	
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);
	}
}
