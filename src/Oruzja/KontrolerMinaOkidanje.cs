/*
 * Detonates a mine on its first collision after it is enabled, at once or, when bool_tajmer is
 * set, after vreme_izmedju_kolizije_i_eksplozije seconds. The blast plays a sound, spawns pooled
 * particles, damages the health controller at most once and pushes rigidbodies in range. It then
 * shakes the camera at strength 2 and leaves removal of the mine to its parent object.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMinaOkidanje : MonoBehaviour {
	
	public GameObject KontrolerHealth;
	bool jednomdamage;
	public bool bool_tajmer = false;
	public float vreme_izmedju_kolizije_i_eksplozije=3;
	/// <summary>
	/// Latch so that later collisions, during the delay or after detonation, do not trigger again;
	/// OnEnable resets it.
	/// </summary>
	bool kolizija=false;
	
	public PoolBoy BazenEksplozije;

	public int r_b_oruzja=5;
	public float radiusDemidza=20;
	public float eksplozivna_sila_za_lutku=100000f;
	public float eksplozivna_sila_za_ostalo=50000f;
	public float radijus_eksplozije=30;
	public bool zvuk;
	public GameObject Kontroler_zvuka;
	void OnEnable () {
		kolizija=false;
	}

	void Update () {
	
	}
	
	void OnCollisionEnter(Collision o){
		if(!kolizija){
			kolizija=true;
			if(!bool_tajmer){
				Eksplozija();
			}else{
				StartCoroutine(CekajPaPukni());
			}
		}
	}
	IEnumerator CekajPaPukni(){
		yield return new WaitForSeconds(vreme_izmedju_kolizije_i_eksplozije);
		Eksplozija ();
	}
	void Eksplozija(){
		if(zvuk && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		AktivirajPartikleZaEksploziju();
		Collider[] kolajderi=Physics.OverlapSphere(transform.position,radiusDemidza);
		DodeliDamageISilu(kolajderi);
		Zadrmaj_Kameru();	
		IskljuciObjekat();
	}
	void Zadrmaj_Kameru(){
		Camera.main.gameObject.SendMessage("Drma_Kamera",2);
	}
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);
	}
	void DodeliDamageISilu(Collider[] kolajderi){
		jednomdamage=true;
		for(int i=0;i<kolajderi.Length;i++){
			// Damage is sent once per blast however many 'lutka' colliders are in range, but each
			// of them still gets the larger force.
			if(kolajderi[i].gameObject.CompareTag("lutka")){
				if(jednomdamage){
					jednomdamage=false;
					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku,transform.position,radijus_eksplozije);
			}else if(kolajderi[i].transform!=transform && kolajderi[i].rigidbody){
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo,transform.position,radijus_eksplozije);
			}
		}
	}
	void IskljuciObjekat(){
		// The parent receives Eksplozija instead of this object disabling itself.
		transform.parent.gameObject.SendMessage("Eksplozija");
	}
}
