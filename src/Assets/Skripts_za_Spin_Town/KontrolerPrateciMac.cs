/*
 * Plays one of three animations every vremeCiklusa seconds while enabled, and sends Damage to
 * KontrolerHealth when it touches a "lutka", at most once per 0.3 s.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPrateciMac : MonoBehaviour {

	public GameObject KontrolerHealth;

	private int indexCiklusa;
	private bool dozvolaZaDamage=true;
	public int r_b_oruzja=3;
	private float vremeCiklusa=1;
	
	private int brciklusaZaDruguAnimaciju=5;
	private int brciklusaZaTrecuAnimaciju=10;

	private void Ciklus()
	{
		animation.Stop();                               //ovo je pokusaj da resim problem sa odbacivanjem sekire preko animacije
		// indexCiklusa runs 0 to 10: step 5 plays RTestera2, step 10 plays RTestera3 and the rest
		// play RTestera, so the pattern repeats every 11 cycles.
		if(indexCiklusa==brciklusaZaDruguAnimaciju)
		{
			animation.Play("RTestera2");
		}
		else if(indexCiklusa==brciklusaZaTrecuAnimaciju)
		{
			animation.Play("RTestera3");
		}
		else
		{
			animation.Play("RTestera");
		}
		indexCiklusa++;
		if(indexCiklusa>brciklusaZaTrecuAnimaciju)
		{
			indexCiklusa=0;
		}
	}
	
	void OnEnable()
	{
		InvokeRepeating("Ciklus",0,vremeCiklusa);
		// On re-enable, a pending cooldown is stopped and damage is allowed again at once.
		StopCoroutine("CekCek");
		dozvolaZaDamage=true;
	}
	void OnDisable()
	{
		CancelInvoke();
	}
	
	void OnCollisionEnter(Collision o)
	{
		if(dozvolaZaDamage)
		{
			if(o.gameObject.CompareTag("lutka"))
			{
				dozvolaZaDamage=false;
				StartCoroutine("CekCek");
				DodeliDamage();
			}
		}
	}
	IEnumerator CekCek()
	{		
		yield return new WaitForSeconds(0.3f);
		
		dozvolaZaDamage=true;
	}
	void DodeliDamage()
	{
		KontrolerHealth.SendMessage("Damage",r_b_oruzja);
	}
}
