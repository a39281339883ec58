/*
 * Every 30 seconds while enabled, this runs a short coroutine that starts two animation clips on
 * child 0 and child 1, one after the other, with a pause between them. A random draw from 0 to 31
 * picks which child starts first, whether each clip plays forwards or in reverse, and a pause of 1
 * to 4 seconds. Every other cycle also plays the default animation on Deda_M. The object needs at
 * least two children, and each needs a legacy Animation component holding both named clips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Kabine_Aspen : MonoBehaviour {

	/// <summary>
	/// Toggles between 0 and 1 on each cycle, so Deda_M plays on the first, third, fifth and later
	/// odd cycles.
	/// </summary>
	private int broj=0;

	public Transform Deda_M;
	
	void OnEnable() {
		// The zero delay runs the first cycle as soon as the component is enabled. A cycle's
		// coroutine lasts at most 4 seconds, so it is over long before the next 30-second tick.
		InvokeRepeating ("Ciklus", 0, 30);
	}

	void OnDisable() {
		// This only cancels the repeating tick. A coroutine already in progress is not stopped by
		// this call.
		CancelInvoke ();

	}
	
	void Ciklus()
	{
		StartCoroutine ("Cikl");
	}
	
	
	
	IEnumerator Cikl()
	{

		// broj is read before anything else, so the toggle advances even if a later step throws.
		if(broj==0)
		{
			broj++;
			Deda_M.animation.Play();
		}else
		{
			broj=0;
		}

		// The integer overload excludes the upper bound, so the value is 0..31. The switch reads
		// it as bits: 16 clears prva_krece_0, 8 clears krece_s_leva_0, 4 clears krece_s_leva_1,
		// and the low two bits plus one give the pause. For example, 22 is 16+4+2, which gives
		// prva false, s_leva_0 true, s_leva_1 false and a pause of 3.
		int randomizator=Random.Range(0,32);

		bool prva_krece_0=true;
		bool krece_s_leva_0=true;
		bool krece_s_leva_1=true;
		// All 32 values are covered by the switch, so these defaults are always overwritten.
		float sekundi_pauze=2;

		switch(randomizator)
		{
		case 0:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=1;
			break;
			
		case 1:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=2;
			break;
			
		case 2:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=3;
			break;
			
		case 3:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=4;
			break;
			
		case 4:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=1;
			break;
			
		case 5:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=2;
			break;
			
		case 6:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=3;
			break;
			
		case 7:
			prva_krece_0=true;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=4;
			break;
			
		case 8:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=1;
			break;
			
		case 9:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=2;
			break;
			
		case 10:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=3;
			break;
			
		case 11:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=4;
			break;
			
		case 12:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=1;
			break;
			
		case 13:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=2;
			break;
			
		case 14:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=3;
			break;
			
		case 15:
			prva_krece_0=true;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=4;
			break;
			
		case 16:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=1;
			break;
			
		case 17:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=2;
			break;
			
		case 18:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=3;
			break;
			
		case 19:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=true;
			sekundi_pauze=4;
			break;
			
		case 20:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=1;
			break;
			
		case 21:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=2;
			break;
			
		case 22:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=3;
			break;
			
		case 23:
			prva_krece_0=false;
			krece_s_leva_0=true;
			krece_s_leva_1=false;
			sekundi_pauze=4;
			break;
			
		case 24:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=1;
			break;
			
		case 25:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=2;
			break;
			
		case 26:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=3;
			break;
			
		case 27:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=true;
			sekundi_pauze=4;
			break;
			
		case 28:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=1;
			break;
			
		case 29:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=2;
			break;
			
		case 30:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=3;
			break;
			
		case 31:
			prva_krece_0=false;
			krece_s_leva_0=false;
			krece_s_leva_1=false;
			sekundi_pauze=4;
			break;
		}


		string ime_animacije_1="Gondola_Aspen_1";
		string ime_animacije_2="Gondola_Aspen_2";

		// Odd pauses (1, 3) keep clip _1 first, and even pauses (2, 4) swap the clips. This means
		// the pause length also decides which clip leads.
		if(sekundi_pauze==1 || sekundi_pauze==3)
		{
			ime_animacije_1="Gondola_Aspen_1";
			ime_animacije_2="Gondola_Aspen_2";
		}else
		{
			ime_animacije_1="Gondola_Aspen_2";
			ime_animacije_2="Gondola_Aspen_1";
		}





		// Starts the first clip on whichever child leads. Going forward means time 0 and speed 1.
		// Going in reverse means time set to the clip length and speed -1, so the clip plays back
		// from its last frame.
		if(prva_krece_0)
		{
			if(krece_s_leva_0)
			{
				transform.GetChild(0).animation[ime_animacije_1].time=0;
				transform.GetChild(0).animation[ime_animacije_1].speed=1;
				transform.GetChild(0).animation.Play(ime_animacije_1);
			}else if(!krece_s_leva_0)
			{
				transform.GetChild(0).animation[ime_animacije_1].time=transform.GetChild(0).animation[ime_animacije_1].length;
				transform.GetChild(0).animation[ime_animacije_1].speed=-1;
				transform.GetChild(0).animation.Play(ime_animacije_1);
			}
		}else if(!prva_krece_0)
		{
			if(krece_s_leva_1)
			{
				transform.GetChild(1).animation[ime_animacije_1].time=0;
				transform.GetChild(1).animation[ime_animacije_1].speed=1;
				transform.GetChild(1).animation.Play(ime_animacije_1);
			}else if(!krece_s_leva_1)
			{
				transform.GetChild(1).animation[ime_animacije_1].time=transform.GetChild(0).animation[ime_animacije_1].length;
				transform.GetChild(1).animation[ime_animacije_1].speed=-1;
				transform.GetChild(1).animation.Play(ime_animacije_1);
			}
		}
		
		
		
		// Gap between the start of the first clip and the start of the second. The first clip
		// keeps playing during this wait.
		yield return new WaitForSeconds(sekundi_pauze);






		// The child that did not lead now gets the second clip name, with its own direction flag.
		if(prva_krece_0)
		{
			if(krece_s_leva_1)
			{
				transform.GetChild(1).animation[ime_animacije_2].time=0;
				transform.GetChild(1).animation[ime_animacije_2].speed=1;
				transform.GetChild(1).animation.Play(ime_animacije_2);
			}else if(!krece_s_leva_1)
			{
				transform.GetChild(1).animation[ime_animacije_2].time=transform.GetChild(0).animation[ime_animacije_2].length;
				transform.GetChild(1).animation[ime_animacije_2].speed=-1;
				transform.GetChild(1).animation.Play(ime_animacije_2);
			}
		}else if(!prva_krece_0)
		{
			if(krece_s_leva_1)
			{
				transform.GetChild(0).animation[ime_animacije_2].time=0;
				transform.GetChild(0).animation[ime_animacije_2].speed=1;
				transform.GetChild(0).animation.Play(ime_animacije_2);
			}else if(!krece_s_leva_1)
			{
				transform.GetChild(0).animation[ime_animacije_2].time=transform.GetChild(0).animation[ime_animacije_2].length;
				transform.GetChild(0).animation[ime_animacije_2].speed=-1;
				transform.GetChild(0).animation.Play(ime_animacije_2);
			}
		}

	}
	
	
	
}
