/*
 * Exposes numbered damage entry points. ProbajDamage_2 through _9 forward to ProbajDamage_1, and
 * _11 through _14 forward to ProbajDamage_10. Two coroutines disable every collider in kolajderi
 * after a short delay.
 */
using UnityEngine;
using System.Collections;

public class ProveriPolozajLutkePaLupiDamageISilu : MonoBehaviour 
{
	public KontrolerTapHoldMecanim Holder;
	
	public Collider [] kolajderi;
	void OnEnable()
	{
	}
	
	public void ProbajDamage_1()
	{
	}
	
	/// <summary>
	/// After 0.04 s, it disables each collider in kolajderi; an empty array leaves nothing to do.
	/// </summary>
	IEnumerator K004()
	{
		yield return new WaitForSeconds(0.04f);
		
		for(int i = 0; i < kolajderi.Length; i++)
		{
			kolajderi[i].enabled = false;
		}
	}
	
	
	
	/// <summary>
	/// _2 through _9 all behave exactly like ProbajDamage_1.
	/// </summary>
	public void ProbajDamage_2()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_3()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_4()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_5()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_6()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_7()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_8()
	{
		ProbajDamage_1();
	}
	public void ProbajDamage_9()
	{
		ProbajDamage_1();
	}
	
	
	
	
	public void ProbajDamage_10()
	{
	}
	
	/// <summary>
	/// Works like K004 but with a 0.1 s delay.
	/// </summary>
	IEnumerator K01()
	{
		yield return new WaitForSeconds(0.1f);
		
		for(int i = 0; i < kolajderi.Length; i++)
		{
			kolajderi[i].enabled = false;
		}
	}
	
	/// <summary>
	/// _11 through _14 all behave exactly like ProbajDamage_10.
	/// </summary>
	public void ProbajDamage_11()
	{
		ProbajDamage_10();
	}
	public void ProbajDamage_12()
	{
		ProbajDamage_10();
	}
	public void ProbajDamage_13()
	{
		ProbajDamage_10();
	}
	public void ProbajDamage_14()
	{
		ProbajDamage_10();
	}
}
