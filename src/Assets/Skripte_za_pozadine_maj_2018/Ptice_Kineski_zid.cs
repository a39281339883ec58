/*
 * Periodically replays a staggered reveal of three child objects in a random order and rhythm.
 * While the component is enabled, Ciklus runs at once and then every 25 seconds, and each call
 * starts the Cikl coroutine. Cikl hides children 0, 1 and 2, draws a number from 0 to 53, and a
 * switch maps it to an order of the three children and three pauses. It then waits and shows one
 * child after each pause. The longest schedule, 2 + 5 + 4 = 11 seconds, ends well inside the
 * 25-second period, so a cycle started by the timer finishes before the timer fires again.
 * Disabling the component cancels the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects this object's transform to have at least three children, at indices 0 to 2, which act as
/// the three groups that Cikl hides and reveals; GetChild fails on a transform with fewer children.
/// </summary>
public class Ptice_Kineski_zid : MonoBehaviour {

	/// <summary>
	/// Paired with OnDisable: every enable starts one repeating schedule, and every disable removes
	/// it, so repeated enable and disable never stack several schedules.
	/// </summary>
	void OnEnable () {

        // A first delay of 0 runs a cycle immediately on enable and then every 25 seconds. The
        // method is found by the string "Ciklus", so that string must match the method's name.
        InvokeRepeating("Ciklus", 0f, 25f);


	}


    /// <summary>
    /// Unity calls this when the component is disabled or its object is deactivated.
    /// </summary>
    void OnDisable()
    {
        // With no argument, CancelInvoke removes every pending Invoke on this component, ending
        // the 25-second repetition. Without it, a later OnEnable would add a second schedule
        // beside the first. This method does not call StopCoroutine, so it does not itself end a
        // Cikl that is mid-wait.
        CancelInvoke();

    }

    /// <summary>
    /// Bridge between the timer and the coroutine: each timer tick starts a fresh Cikl.
    /// </summary>
    private void Ciklus()
    {

        // The coroutine is started by its string name, which must stay equal to the name of the
        // Cikl method.
        StartCoroutine("Cikl");

    }

    /// <summary>
    /// Runs one cycle: reset, random pick, then three timed reveals. In this class children are
    /// shown only here and hidden only at its start, so whatever was revealed stays visible until
    /// the next cycle begins.
    /// </summary>
    private IEnumerator Cikl()
    {

        // Hiding all three first makes every cycle start with no group showing, so the reveals
        // below are seen again even when the previous cycle left each group active.
        transform.GetChild(0).gameObject.SetActive(false);

        transform.GetChild(1).gameObject.SetActive(false);

        transform.GetChild(2).gameObject.SetActive(false);


        // Unity's integer Random.Range excludes its upper bound, so this yields 0 to 53, one value
        // per numbered case below. Each of the 54 values is equally likely.
        int randomizator = Random.Range(0, 54);

        // Child indices for the first, second and last reveal. Every case, default included, sets
        // them to a permutation of 0, 1, 2, so each child is shown exactly once per cycle.
        int rb_skupine_koja_prva_krece = 0;

        int rb_skupine_koja_druga_krece = 1;

        int rb_skupine_koja_zadnja_krece = 2;

        // Pauses in seconds: before the first reveal, between the first and second, and between
        // the second and last. Reveal times are cumulative; for example 1, 3, 4 gives reveals at 1
        // s, 4 s and 8 s after the hide.
        float sekundi_pauze_0 = 1f;

        float sekundi_pauze_1 = 3f;

        float sekundi_pauze_2 = 3f;


        // The order follows the case number modulo 6, listing the permutations in one fixed
        // sequence: 0 gives 0,1,2; 1 gives 0,2,1; 2 gives 1,0,2; 3 gives 1,2,0; 4 gives 2,0,1; 5
        // gives 2,1,0. For example, 41 mod 6 is 5, so case 41 reveals 2, then 1, then 0. Since 54
        // is a multiple of 6, each order covers exactly 9 values, a 1 in 6 chance. Pauses are
        // instead set in runs of consecutive cases, noted at the start of each run.
        switch (randomizator)
        {
            // Cases 0 to 5 run through all six orders with pauses 1, 3, 4, so the reveals land at
            // 1, 4 and 8 seconds. This run has six cases, so this schedule has a 6 in 54 chance.
            case 0:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 1:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 2:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 3:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 4:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 5:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            // Cases 6 to 12 use pauses 2, 3, 4, with reveals at 2, 5 and 9 seconds. The run has
            // seven cases, so order 0,1,2 appears twice in it, in cases 6 and 12.
            case 6:


                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 7:


                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 8:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 9:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 10:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            case 11:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            // Case 12 closes the 2, 3, 4 run, which makes that schedule a 7 in 54 chance.
            case 12:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

            // Cases 13 to 19 use 1, 5, 4, with reveals at 1, 6 and 10 seconds. The order cycle
            // keeps counting from case 12, so this run starts at 0,2,1 rather than 0,1,2.
            case 13:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 14:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 15:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 16:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 17:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 18:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 19:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            // Cases 20 to 26 use 2, 5, 4, the slowest schedule: reveals at 2, 7 and 11 seconds,
            // the longest cycle any case produces.
            case 20:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 21:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 22:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 23:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 24:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 25:

        
                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            case 26:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 4f;

                break;

            // From case 27 on, the last pause is 3 instead of 4. Cases 27 to 33 use 1, 3, 3, the
            // quickest schedule, with reveals at 1, 4 and 7 seconds.
            case 27:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 28:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 29:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 30:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 31:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 32:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 33:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            // Cases 34 to 40 use 2, 3, 3, with reveals at 2, 5 and 8 seconds.
            case 34:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 35:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 36:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 37:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 38:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 39:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            case 40:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 3f;

                break;

            // Cases 41 to 46 use 1, 5, 3, with reveals at 1, 6 and 9 seconds. Like cases 0 to 5,
            // this run has only six cases, so it has a 6 in 54 chance against 7 in 54 for the
            // other six schedules.
            case 41:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 42:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 43:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 44:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 45:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 46:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            // Cases 47 to 53 use 2, 5, 3, with reveals at 2, 7 and 10 seconds. Across the whole
            // switch there are eight schedules, one for each mix of first pause 1 or 2, middle
            // pause 3 or 5 and last pause 4 or 3.
            case 47:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 48:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 49:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 50:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 51:

                rb_skupine_koja_prva_krece = 1;

                rb_skupine_koja_druga_krece = 2;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 52:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 0;

                rb_skupine_koja_zadnja_krece = 1;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;

            case 53:

                rb_skupine_koja_prva_krece = 2;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 0;

                sekundi_pauze_0 = 2f;

                sekundi_pauze_1 = 5f;

                sekundi_pauze_2 = 3f;

                break;


            // Gives the same order and pauses as case 0: children 0, 1, 2 after 1, 3 and 4
            // seconds.
            default:

                rb_skupine_koja_prva_krece = 0;

                rb_skupine_koja_druga_krece = 1;

                rb_skupine_koja_zadnja_krece = 2;

                sekundi_pauze_0 = 1f;

                sekundi_pauze_1 = 3f;

                sekundi_pauze_2 = 4f;

                break;

        }


        // WaitForSeconds counts scaled game time, so a Time.timeScale of 0 holds the cycle at its
        // current pause.
        yield return new WaitForSeconds(sekundi_pauze_0);

        // Children are looked up by index at reveal time, so reordering them in the hierarchy
        // changes which object each index reveals.
        transform.GetChild(rb_skupine_koja_prva_krece).gameObject.SetActive(true);

        // The second reveal comes pause 0 plus pause 1 after the hide, for example 2 + 5 = 7
        // seconds in case 20.
        yield return new WaitForSeconds(sekundi_pauze_1);

        transform.GetChild(rb_skupine_koja_druga_krece).gameObject.SetActive(true);

        yield return new WaitForSeconds(sekundi_pauze_2);

        // The last reveal comes at the sum of all three pauses, at most 11 seconds. The coroutine
        // then ends, and the groups stay visible until the next cycle hides them.
        transform.GetChild(rb_skupine_koja_zadnja_krece).gameObject.SetActive(true);




    }


}
