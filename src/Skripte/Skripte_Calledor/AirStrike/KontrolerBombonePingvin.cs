/*
 * Pooled projectile: any collision sends Damage to the health controller when the hit object is
 * tagged "lutka", spawns an explosion from BazenEksplozije at its position, then resets itself.
 * The reset clears velocity, reparents it under tatko, parks it at (250,250,0) and deactivates it.
 * Each enable restarts a 5-second Life timer that also resets it, and may send a firing sound.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBombonePingvin : MonoBehaviour 
{
	public PoolBoy BazenEksplozije;
	public int r_b_oruzja = 5;
	private Vector3 pozicija_reset = new Vector3(250,250,0);
	public GameObject KontrolerHealth;
	public Transform tatko;
	private float trajanje_zivota = 5f;
	public bool zvuk_ispaljivanja;
	public GameObject Kontroler_zvuka;
	
	void OnCollisionEnter(Collision o)
	{
		DodeliDamageISilu(o);
		
		Eksplozija();
	}
	
	void Eksplozija()
	{
		AktivirajPartikleZaEksploziju();
		IskljuciObjekat();
	}
	
	void AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}
	
	void DodeliDamageISilu(Collision o)
	{
        if (o.gameObject.CompareTag("lutka"))
        {
			
			KontrolerHealth.SendMessage("Damage", r_b_oruzja);
        }
	}
	
	void IskljuciObjekat()
	{
		gameObject.rigidbody.isKinematic = false; 
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.parent = tatko;
		
		transform.collider.enabled = true;
		
		transform.position = pozicija_reset;
		
		gameObject.SetActive(false);
	}
	
	void OnEnable()
	{
		// Stopping by name first leaves a single Life timer per activation.
		StopCoroutine("Life");
		StartCoroutine("Life");
		if(zvuk_ispaljivanja && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Puca",r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	IEnumerator Life()
	{
		yield return new WaitForSeconds(trajanje_zivota);
		IskljuciObjekat();
	}
}
