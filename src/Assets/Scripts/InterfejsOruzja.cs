/*
 * Keeps exactly one of five holder objects active, each tied to one button. When the tutorial has
 * not ended, OnEnable picks a holder from Tutorial.korak_tutoriala. Update raycasts from the main
 * camera and stores the button hit on a press in temp_transform. On a later release over that same
 * button it sends Pusti_Zvuk_Dugme to Kontroler_zvuka and calls the matching KlikNaDugme method.
 * Each of those methods calls DeaktivirajSve before activating its own holder.
 */
using UnityEngine;

public class InterfejsOruzja : MonoBehaviour 
{	
	public Transform dugme_Sekirce;
	public Transform dugme_Pistoljce;
	public Transform dugme_Dinamit;
	public Transform dugme_Pesnicka;
	public Transform dugme_Buzda;
	
	private Transform temp_transform;
	

	public GameObject Holder_Aktivno_Sekirce;
	public GameObject Holder_Aktivno_Pistoljce;
	public GameObject Holder_Aktivno_Dinamit;
	public GameObject Holder_Aktivno_Pesnicka;
	public GameObject Holder_Aktivno_Buzda;
	
	
	public GameObject Kontroler_zvuka;

	void OnEnable()
	{
		// Step 17 or lower selects Pesnicka and step 18 selects Sekirce. Step 19 or higher changes
		// nothing, so the holders keep whatever state they had.
		if(!Tutorial.kraj_tutoriala)
		{
			if(Tutorial.korak_tutoriala < 19)
			{
				if(Tutorial.korak_tutoriala < 18)
				{
					KlikNaDugmePesnicka();
				}
				else
				{
					if(Tutorial.korak_tutoriala == 18)
					{
						KlikNaDugmeSekirce();
					}
				}
			}
		}
	}
	
	void Update() 
	{
	

		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				
				if(hit.transform == dugme_Sekirce)
				{
					temp_transform = dugme_Sekirce;
					KlikNaDoleDugmeSekirce();
				}
				else if(hit.transform == dugme_Pistoljce)
				{
					temp_transform = dugme_Pistoljce;
					KlikNaDoleDugmePistoljce();
				}
				else if(hit.transform == dugme_Dinamit)
				{
					temp_transform = dugme_Dinamit;
					KlikNaDoleDugmeDinamit();
				}
				else if(hit.transform == dugme_Pesnicka)
				{
					temp_transform = dugme_Pesnicka;
					KlikNaDoleDugmePesnicka();
				}
				else if(hit.transform == dugme_Buzda)
				{
					temp_transform = dugme_Buzda;
					KlikNaDoleDugmeBuzda();
				}
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			// This branch is an else of the press check, so when a press and a release land in the
			// same frame, only the press is handled.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				// Pressing one button and releasing over another selects nothing, because the
				// release must hit the transform stored at the press.
				if(hit.transform == temp_transform)
				{
					if(hit.transform == dugme_Sekirce)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeSekirce();
					}
					else if(hit.transform == dugme_Pistoljce)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmePistoljce();
					}
					else if(hit.transform == dugme_Dinamit)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeDinamit();
					}
					else if(hit.transform == dugme_Pesnicka)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmePesnicka();
					}
					else if(hit.transform == dugme_Buzda)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeBuzda();
					}

				}
			}
		}	
	}

	void KlikNaDugmeSekirce()
	{
		DeaktivirajSve();
		Holder_Aktivno_Sekirce.SetActive(true);
	}
	
	void KlikNaDugmePistoljce()
	{
		DeaktivirajSve();
		Holder_Aktivno_Pistoljce.SetActive(true);
	}
	
	void KlikNaDugmeDinamit()
	{
		DeaktivirajSve();
		Holder_Aktivno_Dinamit.SetActive(true);
	}
	
	void KlikNaDugmePesnicka()
	{
		DeaktivirajSve();
		Holder_Aktivno_Pesnicka.SetActive(true);
	}
	
	void KlikNaDugmeBuzda()
	{
		DeaktivirajSve();
		Holder_Aktivno_Buzda.SetActive(true);
	}
	
	/// <summary>
	/// The press handlers are empty, so a press only records temp_transform.
	/// </summary>
	void KlikNaDoleDugmeSekirce()
	{
	}
	
	void KlikNaDoleDugmePistoljce()
	{
	}
	
	void KlikNaDoleDugmeDinamit()
	{
	}
	
	void KlikNaDoleDugmePesnicka()
	{
	}

	void KlikNaDoleDugmeBuzda()
	{
	}
	
	
	
	/// <summary>
	/// All five holders are switched off first so that the holder activated next is the only one
	/// left on.
	/// </summary>
	void DeaktivirajSve()
	{
		Holder_Aktivno_Sekirce.SetActive(false);
		Holder_Aktivno_Pistoljce.SetActive(false);
		Holder_Aktivno_Dinamit.SetActive(false);
		Holder_Aktivno_Pesnicka.SetActive(false);
		Holder_Aktivno_Buzda.SetActive(false);
	}

	
}
