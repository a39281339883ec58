/*
 * Drives a biting jaw projectile that hops toward the ragdoll until it hits an object tagged
 * "lutka". Enabling resets its visuals, physics and facing. A collision with anything else sets
 * skokniskokni, and the next Update starts Skokni for one timed hop. Hitting the ragdoll sticks
 * the jaw to it by parenting, deals damage and starts SkloniIliUnisti. After a delay that
 * coroutine can explode, then returns the object to tatko, parked at (200,200,0) and inactive.
 */
using UnityEngine;
using System.Collections;

public class KontrolerVilica : MonoBehaviour {
	public GameObject KontrolerHealth;
	
	public Transform tatko;
	private Transform Ragdoll;
	
	private Vector3 impuls = new Vector3(0,100,0);
	
	private bool skokniskokni;
	
	public float vreme_nakon_ugriza_pre_unistenja = 5.0f;
	
	public bool vampirska_usta;
	public PoolBoy Krv_Partikli;
	public bool upgrade_ovane_vilice;
	public PoolBoy BazenEksplozije;
	

	public float eksplozivna_sila_za_lutku = 100000;
	public float eksplozivna_sila_za_ostalo = 50000;
	public float radijus_eksplozije =30;
	public float radiusDemidza = 20;
	
	private bool jednomdamage = false;
	
	public int r_b_oruzja = 5;
	public bool zvuk_ugriza;
	public bool zvuk_skoka;
	public GameObject Kontroler_zvuka;
	
	void OnEnable(){
		// Child 0 of the first child is what shows before a bite and child 1 after it; the
		// collision handler swaps the two.
		transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
		transform.GetChild(0).animation.Play();
		// Ragdoll comes from tatko's KontrolerPostaviILocirajLika, and both the facing here and
		// the hop direction compare against its x position.
		Ragdoll = tatko.GetComponent<KontrolerPostaviILocirajLika>().Ragdoll;
		collider.enabled = true;
		rigidbody.isKinematic = false;
		skokniskokni = false;
		
		if(transform.position.x > Ragdoll.transform.position.x)
			transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
		else
			transform.rotation = Quaternion.AngleAxis(0,Vector3.up);
		
		
		if(zvuk_skoka && EkranSettings.zvuk)
		Kontroler_zvuka.SendMessage("Skok",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
	}
	
	void Start () {
	
	}

	void Update () {
		if(skokniskokni){
			skokniskokni = false;
			StartCoroutine("Skokni");
		}
	}
	
	void OnCollisionEnter(Collision o){
		if(o.gameObject.CompareTag("lutka")){
			StopCoroutine("Skokni");
			transform.GetChild(0).animation.Stop();
			transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
			transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
			collider.enabled = false;
			rigidbody.isKinematic = true;
			// With physics turned off, parenting to the hit object makes the jaw move with it.
			transform.parent = o.transform;
			KontrolerHealth.SendMessage("Damage",r_b_oruzja);

			if(vampirska_usta){
				Pusti_Krv();
			}

			if(zvuk_ugriza && EkranSettings.zvuk)
			Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			
			StartCoroutine("SkloniIliUnisti");

		}else{
			skokniskokni = true;
		}
	}

	void Pusti_Krv(){
		Krv_Partikli.Aktiviraj(transform.position);
	}
	
	IEnumerator Skokni(){
		// Integer Random.Range excludes its maximum, so the vertical impulse is 80 to 114.
		impuls.y = Random.Range(80,115);
		yield return new WaitForSeconds(0.3f);
		
		// Direction is checked after the wait, so the hop aims at where the ragdoll is at that
		// moment.
		if(transform.position.x > Ragdoll.transform.position.x){
			impuls.x = -30;
			transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
		}else{
			transform.rotation = Quaternion.AngleAxis(0,Vector3.up);		
			impuls.x = 30;
		}
		
		rigidbody.AddForce(impuls, ForceMode.Impulse);
		if(zvuk_skoka && EkranSettings.zvuk)
		Kontroler_zvuka.SendMessage("Skok",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
	}
	
	IEnumerator SkloniIliUnisti(){
		yield return new WaitForSeconds(vreme_nakon_ugriza_pre_unistenja);

		if(upgrade_ovane_vilice)
			Eksplozija();

		transform.parent = tatko;
		transform.position = new Vector3(200,200,0);
		gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Works like SkloniIliUnisti right away and without the explosion, and it stops any delayed
	/// run still pending.
	/// </summary>
	public void SkloniIliUnistiFja(){
		StopCoroutine("SkloniIliUnisti");
		transform.parent = tatko;
		transform.position = new Vector3(200,200,0);
		gameObject.SetActive(false);
		
	}
	
	void Eksplozija(){
		AktivirajPartikleZaEksploziju();
		// Targets are gathered within radiusDemidza, while the force applied to them uses
		// radijus_eksplozije as its falloff radius.
		Collider [] kolajderi = Physics.OverlapSphere(transform.position, radiusDemidza);
		DodeliDamageISilu(kolajderi);
	
	}
	
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);		
	}
	
	void DodeliDamageISilu(Collider [] kolajderi){
		// jednomdamage allows one Damage message per explosion however many "lutka" colliders the
		// sphere finds; each of those colliders still gets the larger force.
		jednomdamage = true;
		for(int i = 0; i < kolajderi.Length;i++){
			if(kolajderi[i].gameObject.CompareTag("lutka")){
				if(jednomdamage){
					jednomdamage = false;
					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
					
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku,transform.position,radijus_eksplozije);
				
			}else if(kolajderi[i].transform != transform && kolajderi[i].rigidbody){
				
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo,transform.position,radijus_eksplozije);
				
			}
		}
	}
}
