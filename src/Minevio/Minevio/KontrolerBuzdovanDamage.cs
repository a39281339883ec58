/*
 * Applies hit damage to lutka-tagged objects only between Aktiviraj and Deaktiviraj. After a hit,
 * damage is switched off for 0.1 s so that a burst of contacts counts once. Hits faster than 30
 * units/s send Damage, spawn particles and can play a sound; every accepted hit pushes the body.
 * Aktiviraj pauses the restore timer on the object three levels up, and Deaktiviraj restarts it.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBuzdovanDamage : MonoBehaviour {

	public GameObject KontrolerHealth;
	public PoolBoy partikli_pool;
	private bool _damage = true;
	public int r_b_oruzja = 27;
	private bool aktivan;
	private float granicnaBrzina = 30f;
	public bool zvuk_udarca;
	public GameObject Kontroler_zvuka;
	
	void	OnEnable()
	{
		_damage = true;
	}
	
	void OnCollisionEnter(Collision o)
	{
		if (aktivan && _damage && (o.gameObject.CompareTag("lutka")))
		{
			_damage = false;
			DodeliDamageISilu(o.collider, o.relativeVelocity.magnitude, o.transform.position);
			StopCoroutine("Kor");
			StartCoroutine("Kor");
		}
	}
	
	IEnumerator Kor()
	{
		yield return new WaitForSeconds(0.1f);
		_damage = true;
	}
	
	void Aktiviraj_Partikle(Vector3 pozicija)
	{
		partikli_pool.Aktiviraj(pozicija);
	}
	
	private void DodeliDamageISilu(Collider kolajder, float brzina, Vector3 poz)
	{
		if (brzina > granicnaBrzina)
		{
			KontrolerHealth.SendMessage("Damage", r_b_oruzja);
			Aktiviraj_Partikle(poz);
			if (zvuk_udarca && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
			}
		}
		// The push grows with both impact speed and the distance between centres. It is applied as
		// VelocityChange, so mass is ignored, and it happens even on slow hits.
		kolajder.rigidbody.AddForce(2f * brzina * (kolajder.transform.position - transform.position), ForceMode.VelocityChange);
	}

	void Aktiviraj()
	{
		aktivan = true;
		transform.parent.parent.parent.gameObject.SendMessage("Deaktiviraj_Tajmer", SendMessageOptions.DontRequireReceiver);
	}
	
	void Deaktiviraj()
	{
		aktivan = false;
		transform.parent.parent.parent.gameObject.SendMessage("Aktiviraj_Tajmer", SendMessageOptions.DontRequireReceiver);
	}
}
