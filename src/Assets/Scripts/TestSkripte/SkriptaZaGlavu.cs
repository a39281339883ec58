/*
 * Reports damage to the object named KontrolerHealth when this body hits something tagged "soba"
 * with a relative speed above granicnaSila. Further hits are then ignored for vremeOmoguciKoliziju
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class SkriptaZaGlavu : MonoBehaviour {

  private bool kolizijaBool;

  private float vremeOmoguciKoliziju = 2.5f;
  private float granicnaSila = 100f;
  private int r_b_oruzja = 2;

   private int tempint;
  
  private GameObject KontrolerHealth;

	void OnEnable () {
	// Runs on every enable, so a reused object always starts out able to deal damage.
	KontrolerHealth = GameObject.Find("KontrolerHealth");
	kolizijaBool = false;
	}

	void  OnCollisionEnter (Collision o) {

        if (!kolizijaBool && (o.gameObject.CompareTag("soba")))
        {
            if (o.relativeVelocity.magnitude > granicnaSila)
            {
                kolizijaBool = true;
                StartCoroutine(CekajDozvoluZaKoliziju());
                // Sends r_b_oruzja as the argument of Damage; the cooldown has already started, so
                // one impact yields one message.
                KontrolerHealth.SendMessage("Damage", r_b_oruzja);

                if (Podesavanja.testiranjetemp)
                {
                    tempint++;
                }
            }
        }
    }

  IEnumerator CekajDozvoluZaKoliziju() {
    yield return new WaitForSeconds(vremeOmoguciKoliziju);

    kolizijaBool = false;
  }
} //class 
