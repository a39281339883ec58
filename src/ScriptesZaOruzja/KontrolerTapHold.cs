/*
 * Tap-and-hold weapon control. A press that raycasts onto kolajderZaPucanje places oruzje at the
 * click point with a z of 0, rotates it by its side of Ragdoll and activates it. While the button
 * is held, the weapon follows the mouse each frame. Release parks it at (200, 200, 0) and
 * deactivates it. The ubacenoOruzje flag links the three phases across frames, so a press that
 * misses the collider produces no drag or release handling.
 */
using UnityEngine;

public class KontrolerTapHold : MonoBehaviour {

  public Transform kolajderZaPucanje;
  public bool bool_rotiraj_po_poziciji_lutke = false;
  private bool ubacenoOruzje = false;
  public GameObject oruzje;
  
  public Transform Ragdoll;

private Vector3 pozicijaklika = new Vector3(0f,0f,0f);
private Vector3 pozicijaOruzjaReset = new Vector3(200f, 200f, 0f);

public Vector3 lokRotacijaSLeva = new Vector3(0f,0f,20f);
public Vector3 lokRotacijaSDesna = new Vector3(0f,180f,20f);


// Use this for initialization
	void Start ()
  {
	}
  
	void Update () 
  {
    if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
    {
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast (ray, out hit)) 
        {
            if (hit.transform == kolajderZaPucanje) 
            {
                  pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                  pozicijaklika.z = 0f;

                  UbaciOruzjeUScenu();
                  ubacenoOruzje = true;
            }
        }
    }
  else if (Input.GetMouseButtonUp(0) && ubacenoOruzje)
  {
      IzbaciOruzje();
      ubacenoOruzje = false;
  }
  else if (ubacenoOruzje)
  {
      VoziOruzjePoEkranu();
  }
  }

  private void VoziOruzjePoEkranu()
  {
    pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    pozicijaklika.z = 0f;

   oruzje.transform.position = pozicijaklika;


   // The rotation is refreshed while dragging only when the flag is set. Placement in
   // UbaciOruzjeUScenu always rotates.
   if (bool_rotiraj_po_poziciji_lutke)
   {
        //Rotiraj po poziciji Lutke:
        RotirajPoPozicijiLutke();
   }
  }


  private void UbaciOruzjeUScenu()
  {
    oruzje.transform.position = pozicijaklika;
    RotirajPoPozicijiLutke();
    oruzje.SetActive(true);
  }

  private void IzbaciOruzje()
  {
      oruzje.transform.position = pozicijaOruzjaReset;
      oruzje.SetActive(false);
  }


  //Pomocne fje:
  private void RotirajPoPozicijiLutke()
  {
                  //Rotiraj po poziciji Lutke:
                  if (oruzje.transform.position.x > Ragdoll.position.x)
                        {
                            // A weapon right of Ragdoll, for example x 4 against 2, gets
                            // lokRotacijaSDesna, which by default adds 180 degrees about y. An
                            // equal or smaller x gets lokRotacijaSLeva.
                            oruzje.transform.localEulerAngles = lokRotacijaSDesna;
                        }
                        else
                        {
                            oruzje.transform.localEulerAngles = lokRotacijaSLeva;
                        }  
  }
} //class
