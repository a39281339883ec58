/*
 * Alternates two named animations in a ten-step loop and holds each step for the matching entry of
 * trajanja_animacija. Each run of Zivot plays one step, waits, advances indeks_ciklusa and raises
 * kraj_ciklusa. Update sees that flag and starts the next run. Even steps play ime_animacije_1,
 * odd steps play ime_animacije_2, and step 9 wraps back to 0.
 */
using UnityEngine;
using System.Collections;

public class KontrolerSwordfish : MonoBehaviour 
{
	private int indeks_ciklusa=0;
	
	private bool kraj_ciklusa;
	/// <summary>
	/// Needs at least ten entries; entry i is how long step i lasts.
	/// </summary>
	public float[] trajanja_animacija;
	public string ime_animacije_1;
	public string ime_animacije_2;
	void Start () 
	{
	
	}
	
	void OnEnable()
	{
		animation.Stop();
		// indeks_ciklusa is not reset here, so a re-enabled object replays the step that was cut
		// off.
		StopCoroutine("Zivot");
		StartCoroutine("Zivot");
	}
	
	void Update () 
	{
		if(kraj_ciklusa)
		{
			// Clearing the flag first means each finished step starts exactly one new run.
			kraj_ciklusa=false;
			StartCoroutine("Zivot");	
		}
	}
	
	IEnumerator Zivot()
	{
		if(indeks_ciklusa==0)
		{
			animation.Stop();
			animation.Play(ime_animacije_1);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=1;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==1)
		{
 			animation.Stop();
			animation.Play(ime_animacije_2);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=2;
			kraj_ciklusa=true;
 		}
		else if(indeks_ciklusa==2)
		{
			animation.Stop();
			animation.Play(ime_animacije_1);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=3;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==3)
		{
			animation.Stop();
			animation.Play(ime_animacije_2);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=4;
			kraj_ciklusa=true;	
		}
		else if(indeks_ciklusa==4)
		{
			animation.Stop();
			animation.Play(ime_animacije_1);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=5;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==5)
		{
			animation.Stop();
			animation.Play(ime_animacije_2);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=6;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==6)
		{
			animation.Stop();
			animation.Play(ime_animacije_1);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=7;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==7)
		{
			animation.Stop();
			animation.Play(ime_animacije_2);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=8;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==8)
		{
			animation.Stop();
			animation.Play(ime_animacije_1);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			indeks_ciklusa=9;
			kraj_ciklusa=true;
		}
		else if(indeks_ciklusa==9)
		{
			animation.Stop();
			animation.Play(ime_animacije_2);
			yield return new WaitForSeconds(trajanja_animacija[indeks_ciklusa]);
			// Wrapping to 0 makes the ten-step sequence repeat indefinitely.
			indeks_ciklusa=0;
			kraj_ciklusa=true;
		}
	}
}
