/*
 * Pooled cloud that drifts toward the active ragdoll at 5 units/s until it is within 5 units, then
 * damages it repeatedly. The gap between hits is a random 1.5 to 5 s. The cloud starts its
 * particles on enable and returns under tatko, disabled, after 10 s.
 */
using UnityEngine;
using System.Collections;

public class KontrolerFartAmmo : MonoBehaviour {

	public Transform	tatko;
	public int r_b_oruzja = 5;
	private Transform Ragdoll;
	public GameObject KontrolerHealth;
	private float granicna_razdaljina = 5f;
	private float brzina = 5f;
	private bool dodeljen_damage;
	private float trajanje_efekta = 10f;

	void OnEnable()
	{
		Ragdoll = KontrolerHealth.GetComponent<KontrolerHealth>().AktivnaLutka.transform;
		dodeljen_damage = false;
		transform.GetChild(0).GetChild(0).particleSystem.Play();
		StopCoroutine("CekCek");
		// Stopping CekCek clears any cooldown left over from the previous activation, to match the
		// dodeljen_damage reset above.
		StopCoroutine("Life");
		StartCoroutine("Life");
	}

	void Update()
	{
		if ((transform.position- Ragdoll.transform.position).magnitude > granicna_razdaljina)
		{
			float step = brzina * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Ragdoll.transform.position, step);
		}
		else if (!dodeljen_damage)
		{
			dodeljen_damage = true;
			// dodeljen_damage blocks further hits until CekCek clears it, which happens even if
			// the ragdoll stays close the whole time.
			StartCoroutine("CekCek");
			KontrolerHealth.SendMessage("Damage", r_b_oruzja);
		}
	}

	IEnumerator	CekCek()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(1.5f, 5f));
		dodeljen_damage = false;
	}

	IEnumerator Life()
	{
		yield return new WaitForSeconds(trajanje_efekta);
		transform.parent = tatko;
		gameObject.SetActive(false);
	}

}
