/*
 * Pooled projectile that explodes and resets on collision. A "lutka" hit sends Damage with
 * r_b_oruzja, may play a sound, and for weapons 187 or 100 sends a mission message when the hit
 * part is named "Mglava"; other hits may only play a sound. The explosion comes from
 * BazenEksplozije, then the object parks at (250,250,0) under tatko. A 5-second Life timer started
 * on enable resets it as well.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPticjeGovance : MonoBehaviour 
{
	public PoolBoy BazenEksplozije;
	public int r_b_oruzja = 5;
	private Vector3 pozicija_reset = new Vector3(250,250,0);
	public GameObject KontrolerHealth;
	public GameObject Misije_Glavna;
	public Transform tatko;
	private float trajanje_zivota = 5f;
	public bool zvuk_na_udarac;
	public bool zvuk_na_opsti_udarac;
	public GameObject Kontroler_zvuka;
	
	
	void OnCollisionEnter(Collision o)
	{
		DodeliDamageISilu(o);
		
		Eksplozija(o.transform);
	}
	
	void Eksplozija(Transform t)
	{
		AktivirajPartikleZaEksploziju(t);
		IskljuciObjekat();
	}
	
	void AktivirajPartikleZaEksploziju(Transform t)
	{
		// For weapons 187 and 100 the explosion is parented to the hit transform instead of
		// staying at the impact point.
		if(r_b_oruzja != 187 && r_b_oruzja != 100) 
		{
			BazenEksplozije.Aktiviraj(transform.position);
		}
		else
		{
			BazenEksplozije.Aktiviraj_i_Parentuj(transform.position,t);
		}
	}
	
	void DodeliDamageISilu(Collision o)
	{
		if(o.gameObject.CompareTag("lutka"))
		{
			KontrolerHealth.SendMessage("Damage", r_b_oruzja);
			if(r_b_oruzja == 187 || r_b_oruzja == 100)
			{
				if(o.gameObject.name == "Mglava")
				{
					// Argument 1 goes to the mission handler; a missing receiver is ignored.
					Misije_Glavna.SendMessage("Misija_I_rb_37",1,SendMessageOptions.DontRequireReceiver);
				}
			}
			if(zvuk_na_udarac && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja, SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(zvuk_na_opsti_udarac && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja, SendMessageOptions.DontRequireReceiver);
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
		StopCoroutine("Life");
		StartCoroutine("Life");
	}
	
	IEnumerator Life()
	{
		yield return new WaitForSeconds(trajanje_zivota);
		IskljuciObjekat();
	}
}
