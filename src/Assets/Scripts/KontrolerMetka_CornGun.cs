/*
 * Drives a projectile that reacts only to its first collision. On that collision it stops, saves
 * its velocity, then acts according to inspector flags: it can push nearby rigidbodies, or push
 * and damage an object tagged "lutka", and it can fire pooled particle effects and throw a
 * randomly chosen prefab upward. Then it destroys itself. Update can also keep the object facing
 * along its velocity.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMetka_CornGun : MonoBehaviour {
	public GameObject KontrolerHealth;
	public int r_b_oruzja=2;
	public bool bool_eksplozivna_sila;
	Vector3 smer_sile=new Vector3(0,0,0);
	public float eksplozija, odozdo=5,koeficijent=5,radijus;
	private float granica_random=5;
	Vector3 brzina=new Vector3(0,0,0);
	public float koeficijent_sile_za_lutku=2;
	
	
	public bool bool_partikli_za_metak;
	public bool bool_partikli_udarac_u_lika;
	
	public bool bool_rotiraj_u_pravcu_kretanja;
	public float offset_ugao;

	private bool kolizija;

	private float mali_random;
	bool bool_pogodak;
	
	public bool bool_eksplozija_udara;
	public PoolBoy BazenEksplozije;

	public bool bool_kokice;
	public GameObject[] prefabovi_za_kokice;
	public GameObject Misije_Glavna;

	public PoolBoy Bazen_Partikli_Na_Opsti_Udarac;
	public PoolBoy Bazen_Partikli_Na_Udarac_U_Lika;

	public bool bool_rucno_pozicioniraj_partikle;
	public Transform obj_pozicija_za_partikle;
	
	public bool zvuk_bool;
	public GameObject Kontroler_Zvuka;
	
	void Update () {
		if (bool_rotiraj_u_pravcu_kretanja) {
			// 57.3 is roughly degrees per radian, so Atan2 of the velocity gives the travel
			// direction in degrees: velocity (1,1) gives 45 plus offset_ugao. The rotation is
			// about Z only, so it follows motion in the XY plane.
			float ugao=57.3f*Mathf.Atan2( rigidbody.velocity.y,rigidbody.velocity.x)+offset_ugao;
			transform.rotation = Quaternion.AngleAxis(ugao, Vector3.forward);
		}
	}
	
	void Start () {
		
	}
	
	void OnEnable(){
		// Clears the one-hit guard each time the object is enabled, so a re-enabled projectile
		// reacts to its next collision.
		kolizija=false;
	}
	
	void OnCollisionEnter(Collision o){
		if (!kolizija) {
			kolizija=true;
			// Velocity is saved before zeroing because both the push on a hit "lutka" and the
			// thrown prefab's horizontal direction are derived from it.
			brzina=gameObject.rigidbody.velocity;
			gameObject.rigidbody.velocity=Vector3.zero;
			bool_pogodak=false;
			if (o.gameObject.CompareTag("lutka")) {
				bool_pogodak=true;
			}
			
			
			// Only for a hit that is not a "lutka": each rigidbody within radijus gets an impulse
			// of koeficijent times (its x minus projectile x plus r, odozdo minus its y plus r,
			// 0), with r drawn per body in ±granica_random. A body at (3,1), projectile at (1,0),
			// odozdo 5, r 0 and koeficijent 5 gives (10,20,0).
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
				// Sends the weapon number r_b_oruzja. Without DontRequireReceiver, Unity reports
				// an error if KontrolerHealth has no receiver.
				KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				if(bool_partikli_udarac_u_lika){
					Aktiviraj_Partikle_na_udarac_u_Lika(transform.position);
				}
				
			}
			else if(bool_partikli_za_metak){
				Aktiviraj_Partikle_na_udarac_uopste(transform.position);
			}
			if (bool_eksplozija_udara) {
				AktivirajPartikleZaEksploziju();
			}
			if(bool_kokice){
				// Integer Random.Range excludes the upper bound, so any index from 0 to Length-1
				// can be picked; the array must not be empty.
				GameObject g=Instantiate(prefabovi_za_kokice[Random.Range(0,prefabovi_za_kokice.Length)]) as GameObject;
				g.transform.position=transform.position;
				g.transform.rotation=Quaternion.identity;
				g.SetActive(true);
				// The spawned object always rises at 20. Off objects named "patos" or "plafon" it
				// keeps the projectile's x velocity, and off anything else that velocity is
				// mirrored.
				if((o.gameObject.name=="patos") || (o.gameObject.name=="plafon")){
					g.rigidbody.velocity=new Vector3(brzina.x,20,0);
				}else{
					g.rigidbody.velocity=new Vector3(-brzina.x,20,0);
				}
				if(bool_pogodak){
					Misije_Glavna.SendMessage("Misija_I_rb_42",1,SendMessageOptions.DontRequireReceiver);
				}
				if(EkranSettings.zvuk && zvuk_bool){
					Kontroler_Zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
				}
		
			}
			// Destroy takes effect at the end of the frame, so kolizija is what blocks extra
			// contacts reported before then.
			Destroy (gameObject);
		}
	}
	
	void Aktiviraj_Partikle_na_udarac_uopste(Vector3 pozicija){
		Bazen_Partikli_Na_Opsti_Udarac.Aktiviraj(pozicija);
	}

	void Aktiviraj_Partikle_na_udarac_u_Lika(Vector3 pozicija){
		Bazen_Partikli_Na_Udarac_U_Lika.Aktiviraj(pozicija);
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
	void ZadrmajKameru(){
		Camera.main.SendMessage("Drma_Kamera", 2);
	}
}
