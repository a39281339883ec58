/*
 * Every 25 seconds, this plays one animation on each of four paparazzo transforms, in a random
 * order and with random gaps between them. One draw from 0 to 23 picks one of the 24 orderings of
 * indices 0 to 3. A second, independent draw picks one of the 24 orderings of the four delays 2,
 * 2.5, 0.5 and 5.5 seconds. The coroutine then waits each delay in turn and plays, on paparaci[i],
 * the clip named imena_animacija[i]. Both arrays need at least four entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Paparaci_Celebwood : MonoBehaviour {

	/// <summary>
	/// Only entries 0 to 3 are used. Each entry is paired by index with the clip name in
	/// imena_animacija.
	/// </summary>
	public Transform[] paparaci;

	public string[] imena_animacija;

	void OnEnable() {
		// The first cycle starts immediately on enable, then repeats every 25 seconds.
		InvokeRepeating ("Ciklus", 0, 25);
	}

	void OnDisable() {
		CancelInvoke ();
		
	}

	void Ciklus()
	{
		
		
			// The delays always add up to 2 + 2.5 + 0.5 + 5.5 = 10.5 seconds, so the previous run
			// has normally finished by the next tick. Stopping it first guarantees two runs never
			// interleave.
			StopCoroutine ("Cikl");
			StartCoroutine ("Cikl");
		
	}



	IEnumerator Cikl()
	{
		// 24 is 4!, one case per permutation, grouped six to a leading index. For example, case 9
		// plays 1, 2, 3, 0.
		int randomizator=Random.Range(0,24);

		int rb_prvog=0;
		int rb_drugog=1;
		int rb_treceg=2;
		int rb_cetvrtog=3;

		float s_p_1=2f;
		float s_p_2=2.5f;
		float s_p_3=0.5f;
		float s_p_4=5.5f;

		// These starting values are replaced in every branch of the second switch.
		float sekundi_pauze_0=0.1f;
		float sekundi_pauze_1=0.5f;
		float sekundi_pauze_2=1;
		float sekundi_pauze_3=2.5f;
		
		switch(randomizator)
		{
		case 0:
			rb_prvog=0;
			rb_drugog=1;
			rb_treceg=2;
			rb_cetvrtog=3;
			break;
			
		case 1:
			rb_prvog=0;
			rb_drugog=1;
			rb_treceg=3;
			rb_cetvrtog=2;
			break;
			
		case 2:
			rb_prvog=0;
			rb_drugog=2;
			rb_treceg=1;
			rb_cetvrtog=3;
			break;
			
		case 3:
			rb_prvog=0;
			rb_drugog=2;
			rb_treceg=3;
			rb_cetvrtog=1;
			break;
			
		case 4:
			rb_prvog=0;
			rb_drugog=3;
			rb_treceg=1;
			rb_cetvrtog=2;
			break;
			
		case 5:
			rb_prvog=0;
			rb_drugog=3;
			rb_treceg=2;
			rb_cetvrtog=1;
			break;
			
		case 6:
			rb_prvog=1;
			rb_drugog=0;
			rb_treceg=2;
			rb_cetvrtog=3;
			break;
			
		case 7:
			rb_prvog=1;
			rb_drugog=0;
			rb_treceg=3;
			rb_cetvrtog=2;
			break;
			
		case 8:
			rb_prvog=1;
			rb_drugog=2;
			rb_treceg=0;
			rb_cetvrtog=3;
			break;
			
		case 9:
			rb_prvog=1;
			rb_drugog=2;
			rb_treceg=3;
			rb_cetvrtog=0;
			break;
			
		case 10:
			rb_prvog=1;
			rb_drugog=3;
			rb_treceg=0;
			rb_cetvrtog=2;
			break;
			
		case 11:
			rb_prvog=1;
			rb_drugog=3;
			rb_treceg=2;
			rb_cetvrtog=0;
			break;


		case 12:
			rb_prvog=2;
			rb_drugog=0;
			rb_treceg=1;
			rb_cetvrtog=3;
			break;
			
		case 13:
			rb_prvog=2;
			rb_drugog=0;
			rb_treceg=3;
			rb_cetvrtog=1;
			break;
			
		case 14:
			rb_prvog=2;
			rb_drugog=1;
			rb_treceg=0;
			rb_cetvrtog=3;
			break;
			
		case 15:
			rb_prvog=2;
			rb_drugog=1;
			rb_treceg=3;
			rb_cetvrtog=0;
			break;
			
		case 16:
			rb_prvog=2;
			rb_drugog=3;
			rb_treceg=0;
			rb_cetvrtog=1;
			break;
			
		case 17:
			rb_prvog=2;
			rb_drugog=3;
			rb_treceg=1;
			rb_cetvrtog=0;
			break;



		case 18:
			rb_prvog=3;
			rb_drugog=0;
			rb_treceg=1;
			rb_cetvrtog=2;
			break;
			
		case 19:
			rb_prvog=3;
			rb_drugog=0;
			rb_treceg=2;
			rb_cetvrtog=1;
			break;
			
		case 20:
			rb_prvog=3;
			rb_drugog=1;
			rb_treceg=0;
			rb_cetvrtog=2;
			break;
			
		case 21:
			rb_prvog=3;
			rb_drugog=1;
			rb_treceg=2;
			rb_cetvrtog=0;
			break;
			
		case 22:
			rb_prvog=3;
			rb_drugog=2;
			rb_treceg=0;
			rb_cetvrtog=1;
			break;
			
		case 23:
			rb_prvog=3;
			rb_drugog=2;
			rb_treceg=1;
			rb_cetvrtog=0;
			break;
			
		
		default:
			rb_prvog=0;
			rb_drugog=1;
			rb_treceg=2;
			rb_cetvrtog=3;
			break;

		}




		// Drawn separately from the order, so any delay can fall before any paparazzo. For
		// example, case 13 gives delays of 0.5, 2, 5.5 and 2.5.
		int randomizator_2=Random.Range(0,24);

		switch(randomizator_2)
		{
		case 0:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_4;
			break;
			
		case 1:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_4;
			sekundi_pauze_3=s_p_3;
			break;
			
		case 2:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_3;
			sekundi_pauze_2=s_p_2;
			sekundi_pauze_3=s_p_4;
			break;
			
		case 3:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_3;
			sekundi_pauze_2=s_p_4;
			sekundi_pauze_3=s_p_2;
			break;
			
		case 4:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_4;
			sekundi_pauze_2=s_p_2;
			sekundi_pauze_3=s_p_3;
			break;
			
		case 5:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_4;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_2;
			break;
			
		case 6:
			sekundi_pauze_0=s_p_2;
			sekundi_pauze_1=s_p_1;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_4;
			break;
			
		case 7:
			sekundi_pauze_0=s_p_2;
			sekundi_pauze_1=s_p_1;
			sekundi_pauze_2=s_p_4;
			sekundi_pauze_3=s_p_3;
			break;
			
		case 8:
			sekundi_pauze_0=s_p_2;
			sekundi_pauze_1=s_p_3;
			sekundi_pauze_2=s_p_1;
			sekundi_pauze_3=s_p_4;
			break;
			
		case 9:
			sekundi_pauze_0=s_p_2;
			sekundi_pauze_1=s_p_3;
			sekundi_pauze_2=s_p_4;
			sekundi_pauze_3=s_p_1;
			break;
			
		case 10:
			sekundi_pauze_0=s_p_2;
			sekundi_pauze_1=s_p_4;
			sekundi_pauze_2=s_p_1;
			sekundi_pauze_3=s_p_3;
			break;
			
		case 11:
			sekundi_pauze_0=s_p_2;
			sekundi_pauze_1=s_p_4;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_1;
			break;
			
			
		case 12:
			sekundi_pauze_0=s_p_3;
			sekundi_pauze_1=s_p_1;
			sekundi_pauze_2=s_p_2;
			sekundi_pauze_3=s_p_4;
			break;
			
		case 13:
			sekundi_pauze_0=s_p_3;
			sekundi_pauze_1=s_p_1;
			sekundi_pauze_2=s_p_4;
			sekundi_pauze_3=s_p_2;
			break;
			
		case 14:
			sekundi_pauze_0=s_p_3;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_1;
			sekundi_pauze_3=s_p_4;
			break;
			
		case 15:
			sekundi_pauze_0=s_p_3;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_4;
			sekundi_pauze_3=s_p_1;
			break;
			
		case 16:
			sekundi_pauze_0=s_p_3;
			sekundi_pauze_1=s_p_4;
			sekundi_pauze_2=s_p_1;
			sekundi_pauze_3=s_p_2;
			break;
			
		case 17:
			sekundi_pauze_0=s_p_3;
			sekundi_pauze_1=s_p_4;
			sekundi_pauze_2=s_p_2;
			sekundi_pauze_3=s_p_1;
			break;
			

			
		case 18:
			sekundi_pauze_0=s_p_4;
			sekundi_pauze_1=s_p_1;
			sekundi_pauze_2=s_p_2;
			sekundi_pauze_3=s_p_3;
			break;
			
		case 19:
			sekundi_pauze_0=s_p_4;
			sekundi_pauze_1=s_p_1;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_2;
			break;
			
		case 20:
			sekundi_pauze_0=s_p_4;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_1;
			sekundi_pauze_3=s_p_3;
			break;
			
		case 21:
			sekundi_pauze_0=s_p_4;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_1;
			break;
			
		case 22:
			sekundi_pauze_0=s_p_4;
			sekundi_pauze_1=s_p_3;
			sekundi_pauze_2=s_p_1;
			sekundi_pauze_3=s_p_2;
			break;
			
		case 23:
			sekundi_pauze_0=s_p_4;
			sekundi_pauze_1=s_p_3;
			sekundi_pauze_2=s_p_2;
			sekundi_pauze_3=s_p_1;
			break;
			
			
		default:
			sekundi_pauze_0=s_p_1;
			sekundi_pauze_1=s_p_2;
			sekundi_pauze_2=s_p_3;
			sekundi_pauze_3=s_p_4;
			break;
			
		}

		// The waits are cumulative. With delay case 13, the four clips start at 0.5, 2.5, 8 and
		// 10.5 seconds after the cycle begins.
		yield return new WaitForSeconds(sekundi_pauze_0);
		// Rewinding to zero restarts the clip from its first frame even if it is still playing
		// from an earlier cycle.
		paparaci[ rb_prvog ].animation [imena_animacija[ rb_prvog ]].time = 0;
		paparaci [rb_prvog].animation.Play (imena_animacija[ rb_prvog ]);


		yield return new WaitForSeconds (sekundi_pauze_1);
		paparaci[ rb_drugog ].animation [imena_animacija[ rb_drugog ]].time = 0;
		paparaci [rb_drugog].animation.Play (imena_animacija[ rb_drugog ]);


		yield return new WaitForSeconds (sekundi_pauze_2);
		paparaci[ rb_treceg ].animation [imena_animacija[ rb_treceg ]].time = 0;
		paparaci [rb_treceg].animation.Play (imena_animacija[ rb_treceg ]);


		yield return new WaitForSeconds (sekundi_pauze_3);
		paparaci[ rb_cetvrtog ].animation [imena_animacija[ rb_cetvrtog ]].time = 0;
		paparaci [rb_cetvrtog].animation.Play (imena_animacija[ rb_cetvrtog ]);



		
	}
}
