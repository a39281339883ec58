/*
 * On a left click that hits the shooting collider, takes the next inactive ammo object from a
 * pooled array in round-robin order and places it at the clicked point as a child of
 * paterFamilias. Update detects the click, NadjiOdgovarajuciIndeks picks the slot and UbaciUScenu
 * activates it.
 */
using UnityEngine;

public class KontrolerPostaviILocirajLika : MonoBehaviour {

///Inspector
public Transform kolajderZaPucanje;

public Transform paterFamilias;
public Transform[] nizMunicije;
public Transform Ragdoll;


///Private
private Vector3 pozicijaklika = new Vector3(0f,0f,0f);
/// <summary>
/// Starts at -1 so the first increment selects slot 0.
/// </summary>
private int indeks = -1;

private Quaternion rotacija = new Quaternion(0f,0f,0f,0f);

/// <summary>
/// When false, a slot is used even if every object is still active.
/// </summary>
private bool daLiPostojiMaxbrojAktivnih = true; ///Inspecititi po potrebi





// Use this for initialization
	void Start () {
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
 // Flattening z places every spawned object in the z = 0 plane.
 pozicijaklika.z = 0f;

if (NadjiOdgovarajuciIndeks())
{
        UbaciUScenu();
}

            }
        }

    }
  }

  private void UbaciUScenu()
  {
   nizMunicije[indeks].transform.parent = paterFamilias;
   nizMunicije[indeks].transform.position = pozicijaklika;
    nizMunicije[indeks].transform.rotation = rotacija;
   nizMunicije[indeks].gameObject.SetActive(true);
  }


///Za pozivace:
  public void PrijaviRagdoll(Transform _Ragdoll)
  {
    Ragdoll = _Ragdoll;
}

private bool NadjiOdgovarajuciIndeks()
{

    indeks++;
    if (indeks == nizMunicije.Length)
    {
      indeks = 0;
    }

    int indeksvraceni = indeks;

    int indeksslota = 0;

    // Example: with three slots, indeks 1, and slots 1 and 2 active, this ends on slot 0 with
    // indeksslota 2.
    while(nizMunicije[indeksvraceni].gameObject.activeInHierarchy && indeksslota < nizMunicije.Length)
    {
      indeksslota++;
      indeksvraceni++;
      if (indeksvraceni == nizMunicije.Length)
      {
        indeksvraceni = 0;
      }
    }

    if (daLiPostojiMaxbrojAktivnih)
    {
          // indeksslota reaches Length only when every slot was active.
          if (indeksslota != nizMunicije.Length)
          {
            indeks = indeksvraceni;
            return true;
          }
          else
          {
            return false;
          }
    }
    else
    {
      indeks = indeksvraceni;
      return true;
    }
}
} //class
