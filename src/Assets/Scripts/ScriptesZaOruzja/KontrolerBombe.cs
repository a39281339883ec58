/*
 * Turns a drag from a touch or a mouse press that starts on kolajderZaPucanje into a bomb throw.
 * Each press records a world-space start point with z flattened to 0. On release,
 * NamestiZaLansiranje places a pooled bomb from nizBombi at the release point, turned to face the
 * drag direction. Lansiraj then pushes it with an impulse proportional to the drag vector.
 * startpos, final, kliknuto and indeksbombe are shared between these steps, and
 * NamestiZaLansiranje must run before Lansiraj because it sets final and resets the bomb's
 * rigidbody.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBombe : MonoBehaviour {

///Inspector

  public Transform paterFamilias;
  public Transform[] nizBombi;  
  /// <summary>
  /// Pool slot of the bomb being placed or thrown; it only advances in the touch path of KlikDole.
  /// </summary>
  private int indeksbombe  =0;
  public Transform kolajderZaPucanje;

  public float ugaoparametar;

  // Use this for initialization
	void Start () {
	
	}

  ///Drag:

 private bool SW;
 private    Vector3 final;
 private   Vector3 startpos;
 private Vector3 startposTemp;
 private   Vector3 endpos;
 private Vector3 rotacija = new Vector3(0f,0f,0f);

 private Quaternion nulaQuat = new Quaternion(0f,0f,0f,0f);
 private bool kliknuto;
 private float vreme;

  public int koeficijent = 50;
  /// <summary>
  /// Last computed impulse; Lansiraj reuses it unchanged if kliknuto is false.
  /// </summary>
  private Vector3 silatjimpuls = new Vector3(0f,0f,0f);

	void Update () 
  {
      if (Podesavanja.telefon)
      {
            if (Podesavanja.dozvoljenklik)
            {
          if (Input.touchCount > 0) 
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) 
                    {
                          KlikDole();
                    }
                }

                if (Input.touchCount > 0) 
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved) 
                    {
                        //Proveravanje smera i ostalo:
                        if (kliknuto && Time.time - vreme > 0.05f)
                        {
                          // Samples at most every 0.05 s, so startpos trails final by two samples
                          // and the throw direction follows the most recent motion rather than the
                          // whole drag.
                          vreme = Time.time;
                          startpos = startposTemp;
                          startposTemp = final;

                              final = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                              final.z = 0f;
                        }

                        // SW records that the finger moved; a Stationary phase clears it, so
                        // lifting a finger that has come to rest does not throw.
                        SW = true;
                    }
                }


                if (Input.touchCount > 0) 
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Canceled) 
                    {
                          SW = false;
                          kliknuto = false;
                    }
                }



                if (Input.touchCount > 0) 
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Stationary) 
                    {
                          SW = false;
                    }
                }


                if (Input.touchCount > 0) 
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) 
                    {
                      // In the place-on-press mode the bomb was already positioned in KlikDole,
                      // and release throws nothing here.
                      if (!Podesavanja.postavibombucimkliknes)
                      {        
                                if (SW && kliknuto)
                                {
                                  NamestiZaLansiranje();
                                  Lansiraj();
                                }
                      }
            
                        // Cleared after every release, so each throw needs a fresh press on
                        // kolajderZaPucanje.
                        kliknuto = false;
                    }
                }
            }      
 else
            {
              SW = false;
              kliknuto = false;
            }
      }
      else
      {
      ///Selekcija:
            if(Input.GetMouseButtonDown(0))
            {
              Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
              RaycastHit hit;

              if (Physics.Raycast (ray, out hit)) 
              {
                  if (hit.transform == kolajderZaPucanje) 
                  {
                    KlikDole();
                  }
              }
            }


            ///Lansiraj: ako nema kliknutoa, cimbenio mars
              ///FJA se poziva na puštanju leve miš tipke. 
            if (Input.GetMouseButtonUp(0) && Podesavanja.dozvoljenklik)
            {
                // A release without a valid press on kolajderZaPucanje does nothing.
                if (kliknuto)
                {  
                     NamestiZaLansiranje();
                     Lansiraj();
                }
                    kliknuto = false;
            }
            else if (!Podesavanja.dozvoljenklik)
            {
              kliknuto = false;
            }

      }
}

private void KlikDole()
{
    if (Podesavanja.telefon)
    {
      Vector3 pozicijaTacke = Input.GetTouch(0).position;

      Ray ray = Camera.main.ScreenPointToRay (pozicijaTacke);
      RaycastHit hit;

      if (Physics.Raycast (ray, out hit)) 
      {
          if (hit.transform == kolajderZaPucanje) 
          {
            SW = false;

            startpos = Camera.main.ScreenToWorldPoint(pozicijaTacke);
            startpos.z = 0f;
            startposTemp = startpos;
            final = startpos;

            kliknuto = true;
            vreme = Time.time;

            ///ProPool:
            indeksbombe++;
            // Moves to the next slot first, so a new press prefers a different bomb than the last
            // one thrown.
            if (indeksbombe == nizBombi.Length)
            {
              indeksbombe = 0;
            }

            int indeksbombecinj = indeksbombe;
            int indeksslota = 0;

            // Scans forward with wraparound for an inactive bomb, at most nizBombi.Length steps.
            // Example: with 3 bombs and indeksbombe now 0, if slot 0 is active and slot 1 is
            // inactive, the scan stops at 1 with indeksslota 1.
            while (nizBombi[indeksbombecinj].gameObject.activeInHierarchy && indeksslota < nizBombi.Length)
            {
              indeksslota++;
              indeksbombecinj++;
              if (indeksbombecinj == nizBombi.Length)
              {
                   indeksbombecinj = 0;
              }
            }
            
            // indeksslota equals Length only when every bomb is active; then indeksbombe keeps its
            // advanced value and nothing is placed.
            if (indeksslota != nizBombi.Length)
            {
                //da ne bi ostalo stanje skoka indeksa a da nema stvarne promene:
                indeksbombe = indeksbombecinj;

                if (Podesavanja.postavibombucimkliknes)
                {
                    NamestiZaLansiranje();
                }
            }
          }
      }
    }
    else
    {
            // The mouse path resets final and does not advance indeksbombe, so the same pooled
            // bomb is reused on every throw.
            final = Vector3.zero;
        startpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        startpos.z = 0f;

        kliknuto = true;
    }

}


  private void Lansiraj()
  {

        if (kliknuto)
        {
          // Example: koeficijent 50 and a drag from (0,0) to (2,1) gives an impulse of (100,50,0).
          silatjimpuls = koeficijent*(final - startpos);
        }
        nizBombi[indeksbombe].rigidbody.AddForce(silatjimpuls, ForceMode.Impulse);

        
        StartCoroutine("CekajPolaSekIDajBrzinu");
  }

  IEnumerator CekajPolaSekIDajBrzinu()
  {

      yield return new WaitForSeconds(0.2f);
  }


    ///Dodatne fje.
    private void NamestiZaLansiranje()
    {
      if (Podesavanja.telefon)
      {

        Vector3 pozicijaTacke = Input.GetTouch(0).position;
        final = Camera.main.ScreenToWorldPoint(pozicijaTacke);
              final.z = 0f;
      }
      else
      {
        final = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        final.z = 0f;
      }

      // If the drag is shorter than 1 unit on both axes, startpos is moved so that final -
      // startpos becomes (-1,1,0) or (1,1,0), picked at random. This gives a diagonal throw and
      // avoids a zero impulse and a zero division below.
      if (final.x - startpos.x < 1f && final.x - startpos.x > -1f && final.y - startpos.y < 1f && final.y - startpos.y >-1f)
      {
        int a = Random.Range(0,2);

        if (a == 0)
        {
          startpos = final - new Vector3(-1f, 1f, 0f);
        }
        else
        {
          startpos = final - new Vector3(1f,1f,0f);
        }
      }

    //rotacija
      final.z = 0f;
      float tgalfa;

      // Atan alone only covers -90..90 degrees, so a leftward drag gets 180 added; 57.3 converts
      // radians to degrees. Example: (-1,1) gives -45 + 180 = 135, and (1,1) gives 45.
      if (final.x - startpos.x < 0f)
      {
        tgalfa = (final.y - startpos.y) / (final.x - startpos.x);
        rotacija.z = 57.3f * Mathf.Atan(tgalfa) + 180f;
      }
      else
      {
        tgalfa = (final.y - startpos.y) / (final.x - startpos.x);
        rotacija.z = 57.3f * Mathf.Atan(tgalfa);
      }

nizBombi[indeksbombe].transform.parent = paterFamilias;
// Deactivating before the reset and reactivating after it fires OnEnable on the bomb's components,
// so their per-throw state starts fresh.
nizBombi[indeksbombe].gameObject.SetActive(false);
nizBombi[indeksbombe].transform.position = final;
nizBombi[indeksbombe].transform.rotation = nulaQuat;
nizBombi[indeksbombe].transform.Rotate(rotacija);
nizBombi[indeksbombe].collider.enabled = true;
nizBombi[indeksbombe].rigidbody.isKinematic = false;
// Clears motion left over from the bomb's previous use, so the impulse alone sets the new
// velocity.
nizBombi[indeksbombe].rigidbody.velocity = Vector3.zero;
          nizBombi[indeksbombe].rigidbody.angularVelocity = Vector3.zero;

          nizBombi[indeksbombe].gameObject.SetActive(true);
    }

    #region oldInputCodeFromAndroidSource
    private void UhvatiBombu(int indeks)
    {
      indeksbombe = indeks;
    }

    /// <summary>
    /// Moves the current bomb to follow the mouse while shifting the previous final into startpos.
    /// </summary>
    private void VuciBombuPoEkranu()
    {
      startpos = final;
      final = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            final.z = 0f;
            
            nizBombi[indeksbombe].position = final;
    }

#endregion

} //class
