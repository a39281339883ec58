/*
 * Runs a lightsaber-style weapon as a loop of coroutines. OnEnable restarts PripaliMac, which
 * ignites the sword and enables the collider. After 0.5 s it starts Ciklus_Kor, which plays the
 * attack animations in sequence and then fires a glowing ball from the pool via Pusti_Specijalku.
 * CekajSpecijalku keeps the collider off for 2.5 s, then calls PripaliMac again. Touching a lutka
 * sends Damage with a 0.15 s cooldown.
 */
using UnityEngine;
using System.Collections;

public class KontrolerSvetleciMac : MonoBehaviour 
{
	public GameObject KontrolerHealth;
	public GameObject svetlecaKugla;
	public PoolBoy Bazen_sa_svetlece_kugle;

	public GameObject [] objekti_za_Miskove_animacije;
	public GameObject [] objekti_za_stare_animacije;

	public int r_b_oruzja = 3;
	public bool zvuk_udarca;
	public GameObject Kontroler_zvuka;
	
	private bool dozvolaZaDamage = true;
	public bool zvuk_paljenja;
	public AudioSource ZvukPaljenja;
	
	void Iskljuci_objekte_za_Miskove_animacije_a_ukljuci_stare()
	{
	}
	
	void Ukljuci_objekte_za_Miskove_animacije_a_iskljuci_stare()
	{
	}
	/// <summary>
	/// Waits are whole multiples of the clip length; for example, a 0.5 s SvetleciMac3 repeated 6
	/// times holds for 3 s. objekti_za_stare_animacije needs at least two entries.
	/// </summary>
	IEnumerator Ciklus_Kor()
	{
		int br_ponavljanja_prve_animacije = 6;
		int br_ponavljanja_druge_animacije = 3;
		
		
		Pusti_Animaciju("SvetleciMac3");
		yield return new WaitForSeconds(animation["SvetleciMac3"].length*br_ponavljanja_prve_animacije);
		
		if(r_b_oruzja == 13)
		{
			Pusti_Animaciju("Laser");
			yield return new WaitForSeconds(animation["Laser"].length*br_ponavljanja_druge_animacije);
		}
		else
		{
			Pusti_Animaciju("Laser 001");
			yield return new WaitForSeconds(animation["Laser 001"].length*br_ponavljanja_druge_animacije);	
		}
		
		
		
		animation.Stop();
		objekti_za_stare_animacije[0].SetActive(true);
		objekti_za_stare_animacije[1].SetActive(true);
		Pusti_Animaciju("SvetleciMac3");
		yield return new WaitForSeconds(animation["SvetleciMac3"].length*br_ponavljanja_druge_animacije);
		
		
		// Starting at the clip's end with speed -5 plays the ignition backwards at five times
		// normal speed.
		animation.Stop();
		animation["SvetleciMac1"].time = animation["SvetleciMac1"].length;
		animation["SvetleciMac1"].speed = -5;
		animation.Play("SvetleciMac1");
		yield return new WaitForSeconds(0.11f);
		Pusti_Specijalku();
	}
	
	void Pusti_Animaciju(string ime_animacije)
	{
		animation.Stop();
		
		animation[ime_animacije].time = 0;
		animation[ime_animacije].speed = 1;
		animation.Play(ime_animacije);
		
	}
	void Pusti_Specijalku()
	{
		Vector3 temp = new Vector3(0f, 0f, 0f);
		
		temp = transform.position;
		
		// The ball goes 8 above the sword unless that is near the top. With a top of 20, y 0 gives
		// 8, and y 10 gives 16 (20 minus 4).
		if(transform.position.y + 12f < Podesavanja.gornjeDesnoCose.y)
		{
			temp.y = temp.y + 8f;
		}
		else
		{
			temp.y = Podesavanja.gornjeDesnoCose.y - 4f;
		}
		
		
		
		
		
		
		Bazen_sa_svetlece_kugle.Aktiviraj(temp);
		
		
		collider.enabled = false;
		StartCoroutine(CekajSpecijalku());
	}
	void Ciklus()
	{
		// Restarting by name keeps a single Ciklus_Kor running. A name-based stop affects only
		// coroutines started by name.
		StopCoroutine("Ciklus_Kor");
		StartCoroutine("Ciklus_Kor");
	}
	
	IEnumerator CekajSpecijalku()
	{
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(0.5f);		
		
		
		collider.enabled = true;
		StartCoroutine(PripaliMac());
	}
	
	void OnEnable()
	{
		// Drops any pending cycle, special wait or hit cooldown before igniting again.
		StopAllCoroutines();
		animation.Stop();
		StartCoroutine(PripaliMac());
		
	}
	
	IEnumerator PripaliMac()
	{
		animation["SvetleciMac1"].speed = 1;
		animation.Play("SvetleciMac1");
		collider.enabled = true;
		if(zvuk_paljenja && EkranSettings.zvuk)
		{
		   ZvukPaljenja.Play();
		}
		yield return new WaitForSeconds(0.5f);
		
		
		Ciklus();
		dozvolaZaDamage = true;
		
	}
		
	void OnCollisionEnter(Collision o)
	{
		if(dozvolaZaDamage && o.gameObject.CompareTag("lutka"))
		{
			dozvolaZaDamage = false;
			StartCoroutine("CekCek");
			DodeliDamage();
		}
		else
		{
			
		}		
	}
	
	IEnumerator CekCek      ()
	{
		yield return new WaitForSeconds(0.15f);	
		dozvolaZaDamage = true;
	}
	
	void DodeliDamage()
	{
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
		if(zvuk_udarca && EkranSettings.zvuk)
		{Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);}
	}
	
}
