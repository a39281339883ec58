/*
 * Drives the weapon shop screen while the tutorial runs, walking the player through selecting and
 * then upgrading the bow in slot 5. Once Tutorial.kraj_tutoriala is set, Start and OnEnable remove
 * this component and hand the screen back to SkrolInterfejs. Otherwise Start unlocks slot 5 in
 * saved prefs, and OnEnable covers every other slot with a mask. Update reacts to mouse releases
 * on the bow or the upgrade button, and what a click does depends on Tutorial.korak_tutoriala:
 * step 3 selects the bow, step 14 enters upgrade mode, and step 15 buys the upgrade.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Biranje_Oruzja : MonoBehaviour {
	
	public GameObject Cena_Za_Luk_I_Strelu;
	public Transform Holder_Slicice_Luk_I_Strela;
	public Transform Holder_Slicice_Upgrade_Luk_I_Strela;
	public GameObject Holder_Za_Cenu_Upgrade;
		public Transform luk_i_strela;
		public Transform upgrade_dugme;
		
		public GameObject KontrolerGlavniOruzja;
		public GameObject KontrolerGlavniInterfejs;
	
	public GameObject Tutorial_GO;
	
	/// <summary>
	/// Set by the upgrade button; after that, a click on the bow no longer selects it at step 3.
	/// </summary>
	private bool upgrade;
	private bool[] bool_upgradeovana;
	private bool[] bool_otkljucana;
	public GameObject Misije_Glavna;
	public GameObject KontrolerHealth;
	
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;
	
	public GameObject[] maske_za_upgrade;
	
	public bool zvuk_klik;
	public GameObject Kontroler_zvuka;
	
	// Use this for initialization
	void Start ()
	{
		if (!Tutorial.kraj_tutoriala)
		{
			PlayerPrefs.SetInt("prviput4",2);
			// Scrolling is turned off so the player stays on the slot the tutorial points to.
			GetComponent<SkrolInterfejs>().enabled=false;
			
			
			// Both saved arrays hold 15 flags and default to false when nothing is stored yet.
			bool_upgradeovana = PlayerPrefsX.GetBoolArray("upgradeovana_4",false,15);
			bool_otkljucana = PlayerPrefsX.GetBoolArray("otkljucana_4",false,15);
			
			
			// The unlock of slot 5 is written back at once so it persists.
			bool_otkljucana[5]=true;
			PlayerPrefsX.SetBoolArray("otkljucana_4",bool_otkljucana);
			
			
			
			Cena_Za_Luk_I_Strelu.SetActive(false);
			
			// Shows the first child image of the bow's holder and hides the second.
			Holder_Slicice_Luk_I_Strela.GetChild(0).gameObject.SetActive(true);
			
			Holder_Slicice_Luk_I_Strela.GetChild(1).gameObject.SetActive(false);
		}
		
		else
		{
			GetComponent<SkrolInterfejs>().enabled=true;
			// After the tutorial this component removes itself, leaving SkrolInterfejs alone to
			// drive the screen.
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
		// Masks appear half a second after the screen is enabled; all are turned on, then slot 5's
		// mask is turned off so only the bow stays uncovered.
		yield return new WaitForSeconds(0.5f);
		Maske_Za_Upgrade(true);
		maske_za_upgrade[5].SetActive(false);
	}
	
	void Update()
	{
		// A press on the upgrade button only starts the Bounce2 animation; the action itself waits
		// for the release.
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;    
			if (Physics.Raycast (ray, out hit))
			{
				if (hit.transform==upgrade_dugme)
				{
					KlikNaDoleDugmeUpgrade();	
				}
			}	
		}
		
		else if (Input.GetMouseButtonUp(0))
			{
					// On release, the press animation is finished with Bounce3 wherever the
					// pointer now is, and then a new ray decides which action runs.
					if (pustena_animacija_dugmeta)
					{
						transform_koji_se_animira.animation["Bounce3"].time=0;
						transform_koji_se_animira.animation.Play("Bounce3");
						pustena_animacija_dugmeta=false;
					}
				
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;    
					if (Physics.Raycast (ray, out hit))
					{
						if (hit.transform==luk_i_strela)
						{
							Aktiviraj_Luk_I_Strelu();
							
							if (zvuk_klik && EkranSettings.zvuk)
							{
								Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							}
						}
						
						else
						if (hit.transform==upgrade_dugme)
						{
							Kliknuo_Upgrade();
							
							if (zvuk_klik && EkranSettings.zvuk)
							{
								Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							}							
						}
					}
			}
	}
		
		private void Aktiviraj_Luk_I_Strelu()
		{
			// At step 3, before upgrade mode, the bow is chosen by sending weapon parameter 87,
			// and the interface is hidden.
			if (!upgrade && Tutorial.korak_tutoriala==3)
			{
				Tutorial_GO.SendMessage("Kliknuo_Luk_I_Strelu");
				KontrolerGlavniOruzja.SendMessage("PromeniOruzjeParam",87);
				KontrolerGlavniInterfejs.SendMessage("IskljuciInterfejs");
			}
			
			else if (Tutorial.korak_tutoriala==15)
			{
				Prikazi_Upgrade_ovano_oruzje();
				
				Misije_Glavna.SendMessage("Upgrade",1);
				
				Tutorial_GO.SendMessage("Kliknuo_Na_Upgrade_Oruzja");
				
				bool_upgradeovana[5]=true;
				PlayerPrefsX.SetBoolArray("upgradeovana_4",bool_upgradeovana);
				
				// The fixed price of 100 comes off the saved coin count; with no saved count, the
				// default 1000 leaves 900.
				int trenutna_cena=100;
				int cena = PlayerPrefs.GetInt("br_novcica",1000);
				cena-=trenutna_cena;
				PlayerPrefs.SetInt("br_novcica",cena);
				KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
				
				AktivirajUpgradeovanoOruzje();
			}
		}
		
		private void KlikNaDoleDugmeUpgrade()
		{
			pustena_animacija_dugmeta=true;
			transform_koji_se_animira=upgrade_dugme;
			transform_koji_se_animira.animation["Bounce2"].time=0;
			transform_koji_se_animira.animation.Play("Bounce2");
		}
		
		private void Kliknuo_Upgrade()
		{
			// The tutorial is told only at step 14, but the bow's children are swapped and the
			// masks reapplied at any step.
			if (Tutorial.korak_tutoriala==14)
			{
				Tutorial_GO.SendMessage("Kliknuo_Na_Dugme_Upgrade");
			}
			
			upgrade=true;
			luk_i_strela.GetChild(0).gameObject.SetActive(false);
			luk_i_strela.GetChild(1).gameObject.SetActive(true);
			
				Maske_Za_Upgrade(true);
				maske_za_upgrade[5].SetActive(false);
		}
		
		private void Maske_Za_Upgrade(bool ukljuci_ili_iskljuci)
		{
			// Every entry of maske_za_upgrade must be assigned, and callers also index slot 5, so
			// the array needs at least six entries.
			for (int i=0;i<maske_za_upgrade.Length;i++)
			{
				maske_za_upgrade[i].SetActive(ukljuci_ili_iskljuci);
			}
		}
	
		private void Prikazi_Upgrade_ovano_oruzje()
		{
			luk_i_strela.GetChild(0).gameObject.SetActive(false);
			luk_i_strela.GetChild(1).gameObject.SetActive(true);
			
			Holder_Slicice_Upgrade_Luk_I_Strela.GetChild(0).gameObject.SetActive(true);
			Holder_Slicice_Upgrade_Luk_I_Strela.GetChild(1).gameObject.SetActive(false);
			
			Holder_Za_Cenu_Upgrade.SetActive(false);
		}
	
		private void AktivirajUpgradeovanoOruzje()
		{
			// Switches to weapon parameter 223, in place of the 87 used for the plain bow.
			KontrolerGlavniOruzja.SendMessage("PromeniOruzjeParam",223);
			KontrolerGlavniInterfejs.SendMessage("IskljuciInterfejs");
		}
}
