/*
 * Launches a pooled bird on a left click whose raycast hits kolajderZaPucanje while
 * Podesavanja.dozvoljenklik is set. NadjiOdgovarajuciIndeks picks an inactive entry of nizMunicije
 * round-robin. UbaciUScenu then reparents that entry under paterFamilias, places it on a random
 * side and activates it. When every entry is active, the click does nothing.
 */
using UnityEngine;

public class KontrolerPticiceAirStrike : MonoBehaviour 
{
	public Transform paterFamilias;
	public Transform[] nizMunicije;
	private int indeks = -1;
	private bool daLiPostojiMaxbrojAktivnih = true;
	private Vector3 leva_pozicija = new Vector3(-40,12,0);
	private Vector3 desna_pozicija = new Vector3(40,12,0);
	public float inicijalna_rotacija = 90;
	public Transform kolajderZaPucanje;
	
	void Start () 
	{
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
		{
			Ray upucano_mesto = Camera.main.ScreenPointToRay(Input.mousePosition); 
            RaycastHit hit;
			if(Physics.Raycast(upucano_mesto, out hit))
			{
				if(hit.transform == kolajderZaPucanje && NadjiOdgovarajuciIndeks())
				{
					UbaciUScenu();
				}
			}
		}
	}
	
	void UbaciUScenu()
	{
		nizMunicije[indeks].transform.parent = paterFamilias;
		// Integer Random.Range excludes the maximum, so the side is 0 or 1 with equal odds.
		int strana_pticice = Random.Range(0,2);
		Vector3 pozicija = new Vector3(0,0,0);
		Quaternion rotacija = new Quaternion(0,0,0,0);
		// The left spawn at (-40,12,0) is turned 180 degrees about y; the right spawn at (40,12,0)
		// keeps zero rotation.
		if(strana_pticice == 0)
		{
			pozicija = leva_pozicija;
			rotacija =  Quaternion.AngleAxis(180, Vector3.up);
		}
		else
		{
			pozicija = desna_pozicija;
			rotacija =  Quaternion.AngleAxis(0, Vector3.up);
		}
		nizMunicije[indeks].transform.position = pozicija;
		nizMunicije[indeks].transform.rotation = rotacija;
		nizMunicije[indeks].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Same search as in KontrolerPingvin; the array must hold at least one entry.
	/// </summary>
	private bool NadjiOdgovarajuciIndeks()
   {
      indeks++;
      if(indeks == nizMunicije.Length)
      {
         indeks = 0;
      }
      int pomocna = indeks;
      int br = 0;
      while(nizMunicije[pomocna].gameObject.activeInHierarchy && br < nizMunicije.Length)
      {
         br++;
         pomocna++;
         if(pomocna == nizMunicije.Length)
         {
            pomocna = 0;
         }
      }
      
      if(daLiPostojiMaxbrojAktivnih)
      {
         if(br != nizMunicije.Length)
         {
            indeks = pomocna;
            return true;
         }
         else
         {
         	return false;
         }
      }
      else
      {
         indeks = pomocna;
         return true;
      }
   }
}
