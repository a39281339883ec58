/*
 * Locks a tutorial step to one tap on the saw object. While Tutorial.kraj_tutoriala is false, it
 * disables SkrolInterfejs and, shortly after each enable, shows the upgrade masks except index 6.
 * On a mouse release over testera it stores a fixed weapon selection in PlayerPrefs, notifies
 * Tutorial_GO, opens Assemble_Dijalog and removes itself. Once the tutorial has ended, Start or
 * OnEnable only re-enables scrolling and destroys this component.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Biranje_Oruzja_Sekirce : MonoBehaviour {
	
	public GameObject[] maske_za_upgrade;
	public Transform testera;
	public GameObject Assemble_Dijalog;
	public GameObject Tutorial_GO;
	public bool zvuk_klik;
	public GameObject Kontroler_zvuka;
	
	// Use this for initialization
	void Start () 
	{
		// SkrolInterfejs must be on this same GameObject; it stays disabled until the saw is
		// clicked or the tutorial is over.
		if (!Tutorial.kraj_tutoriala)
		{
			GetComponent<SkrolInterfejs>().enabled=false;
		}
		
		else
		{
			GetComponent<SkrolInterfejs>().enabled=true;
			Destroy(this);
		}
	}
	
	void OnDisable()
	{
		Maske_Za_Upgrade(false);
	}
	
	void OnEnable()
	{
		if (!Tutorial.kraj_tutoriala)
		{
			// Stopping by name first means repeated enables never leave two delayed mask
			// coroutines running; the string form is needed for StopCoroutine to find it.
			StopCoroutine("Ukljuci_Maske");
			StartCoroutine("Ukljuci_Maske");
		}
		
		else
		{
			GetComponent<SkrolInterfejs>().enabled=true;
			Destroy(this);
		}
		
	}
	
	private IEnumerator Ukljuci_Maske()
	{
		// Masks appear 0.05 s after enabling, and index 6 is then left uncovered, so the array
		// needs at least seven entries.
		yield return new WaitForSeconds(0.05f);
		Maske_Za_Upgrade(true);
		maske_za_upgrade[6].SetActive(false);
	}
	
	private void Maske_Za_Upgrade(bool ukljuci_ili_iskljuci)
	{
		for (int i=0;i<maske_za_upgrade.Length;i++)
		{
			maske_za_upgrade[i].SetActive(ukljuci_ili_iskljuci);
		}
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;    
			if (Physics.Raycast (ray, out hit))
			{
			}	
		}
		
		else if (Input.GetMouseButtonUp(0))
			{
					// Only the release acts: the ray from Camera.main must hit the collider whose
					// transform is exactly testera, not a child of it.
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;    
					if (Physics.Raycast (ray, out hit))
					{
						if (hit.transform==testera)
						{
							Otvori_Assemble_Dijalog_I_Ukljuci_Skriptu();
							
							if (zvuk_klik && EkranSettings.zvuk)
							{
								Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							}
						}
					}
			}
	}
	
	private void Otvori_Assemble_Dijalog_I_Ukljuci_Skriptu()
	{
		// Fixed selection values are written before the dialog opens; Destroy(this) removes only
		// this component, and its OnDisable then hides every mask.
		PlayerPrefs.SetInt("indeks_oruzja_za_sklapanje",127);
		PlayerPrefs.SetInt("indeks_kategorije_oruzja",1);
		PlayerPrefs.SetInt("trenutna_cena",1000);
		PlayerPrefs.SetInt("indeks_unutar_kategorije",6);
		Tutorial_GO.SendMessage("Kliknuto_Crafting");
		GetComponent<SkrolInterfejs>().enabled=true;
		Assemble_Dijalog.SetActive(true);
		Destroy(this);
	}
	
}
