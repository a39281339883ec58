/*
 * Drives the dialog where the player assembles a character from three required items plus a coin
 * price. On each activation it reads the chosen character index and the saved inventories from
 * PlayerPrefs, fills in the required counts, icons and name, and computes a diamond price for the
 * missing items. Mouse press and release over the back, skip and assemble buttons are matched by
 * raycast. Skip pays diamonds for missing items plus coins. Assemble pays coins only. Either one
 * saves the new balances and character items, signals the other controllers to assemble, and plays
 * the closing animation before deactivating.
 */
using UnityEngine;
using System.Collections;

public class EkranAssembleLikova : MonoBehaviour
{
	public Transform dugme_back;
	public Transform dugme_skip;
	public Transform dugme_assemble;
	
	
	/// <summary>
	/// The button hit on mouse press; the release only triggers an action if it lands on this same
	/// button.
	/// </summary>
	Transform temp_transform;
	
	/// <summary>
	/// Set on press so that the next release plays the return animation on
	/// transform_koji_se_animira, even if the release is off the button.
	/// </summary>
	bool pustena_animacija_dugmeta = false;
	Transform transform_koji_se_animira;
	
	public GameObject KontrolerInterfejsa;
	public GameObject Interfejs_kontroler_likova;
	public GameObject EkranAssembling;
	public GameObject KontrolerHealth;
	
	//iteme koje imam u inventaru
	int [] inventar_itema = new int[20];
	//cene itema
	int [] vrednosti_itema = new int[] {10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 33, 34, 35, 36, 22, 33, 34, 66, 33, 35, 67, 68, 36, 69};
	// koji je lik kliknut
	int indeks_likka_za_sklapanje;
	//koji itemi idu uz lika
	int indeks_itema_1;
	int kolicina_itema_1;
	int indeks_itema_2;
	int kolicina_itema_2;
	int indeks_itema_3;
	int kolicina_itema_3;
	/// <summary>
	/// Set to 5000 for every character in Procitaj_Koji_je_Lik_Kliknut, then copied into
	/// vrednost_oruzja_u_novcicima, which the buy checks read.
	/// </summary>
	int cena_oruzja;
	
	//objekti u interfejsu
	public EasyFontTextMesh text_koliko_od_koliko_item_1;
	public EasyFontTextMesh text_koliko_od_koliko_item_2;
	public EasyFontTextMesh text_koliko_od_koliko_item_3;
	public EasyFontTextMesh text_cena_oruzja_u_novcicima;
	public Transform slicica_item_1;
	public Transform slicica_item_2;
	public Transform slicica_item_3;
	public Transform slicica_oruzja;
	public EasyFontTextMesh ime_diktatora;
	
	public Spisak_Tekstova spisak_tekstova;
	
	/// <summary>
	/// Overwritten on every enable: first with the raw diamond cost of missing items, then scaled
	/// in Setuj_Broj_Dijamanata_Potrebnih_Za_Skip.
	/// </summary>
	int vrednost_skipa_u_dijamantima = 10; 
	
	/// <summary>
	/// One checkmark per required item, in the order item 1, 2, 3; shown when the inventory already
	/// holds enough of that item.
	/// </summary>
	public GameObject [] chekmarkovi;
	
	public Transform Ekonomija;
	public GameObject [] objekti_za_dugme_skip;
	public GameObject [] objekti_za_dugme_assemble;
	public EasyFontTextMesh text_cena_skipa;
	
	int vrednost_oruzja_u_novcicima;
	
	public EasyFontTextMesh [] tekstovi_svi;
	
	public GameObject Kontroler_zvuka;
	
	void OnDisable()
	{
	}
	
	/// <summary>
	/// The order matters: the character index must be known before items are chosen, and the skip
	/// cost must be computed before it is scaled and shown.
	/// </summary>
	void OnEnable()
	{
		Procitaj_Koji_je_Lik_Kliknut();
		
		Setuj_Potrebne_Iteme_i_Cenu();
		Setuj_Broj_Dijamanata_Potrebnih_Za_Skip();
		Refreshuj_Tekstove();
	}
	
	void Update()
	{
		// On press, start the press animation on whichever of the three buttons the ray hits.
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {		
				if (hit.transform == dugme_back)
				{
					temp_transform = dugme_back;
					KlikNaDoleDugmeBack();
				}
				else if (hit.transform == dugme_skip)
				{
					temp_transform = dugme_skip;
					KlikNaDoleDugmeSkip();
				}
				else if (hit.transform == dugme_assemble)
				{
					temp_transform = dugme_assemble;
					KlikNaDoleDugmeAssemble();
				}
			}
		}
		// On release, always return any pressed button to rest, then act only if the release hits
		// the button that was pressed, so dragging off a button cancels it.
		if (Input.GetMouseButtonUp(0))
		{
			if (pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play ("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			
			
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit) && (hit.transform == temp_transform))
            {
				if (hit.transform == dugme_back)
				{
					Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
					KlikNaDugmeBack();
				}
				else if (hit.transform == dugme_skip)
				{
					Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
					KlikNaDugmeSkip();
				}
				else if (hit.transform == dugme_assemble)
				{
					Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
					KlikNaDugmeAssemble();
				}
			}
		}
	}
	
	/// <summary>
	/// The three press handlers differ only in which button they animate from the start.
	/// </summary>
	void KlikNaDoleDugmeBack ()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_back;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play ("Bounce2");
	}
	
	void KlikNaDoleDugmeSkip()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_skip;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play ("Bounce2");
	}
	
	void KlikNaDoleDugmeAssemble()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_assemble;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play ("Bounce2");
	}
	
	/// <summary>
	/// Stopping before starting makes repeated calls in one click restart the closing coroutine
	/// instead of running it twice.
	/// </summary>
	void KlikNaDugmeBack ()
	{
		StopCoroutine("KlikDugmeBackKorut");
		StartCoroutine("KlikDugmeBackKorut");
	}
	
	IEnumerator KlikDugmeBackKorut()
	{
		transform.animation["DijalogAssembleOdlazi"].time = 0;
		transform.animation.Play("DijalogAssembleOdlazi");
		// Waits the full length of the closing animation plus a small margin, so the dialog is not
		// hidden mid-animation.
		yield return new WaitForSeconds(transform.animation["DijalogAssembleOdlazi"].length + 0.05f);
		// Deactivating ends this coroutine; the next SetActive(true) runs OnEnable again and
		// rebuilds everything from PlayerPrefs.
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Skip needs both the diamond price for missing items and the weapon's coin price; a shortfall
	/// in diamonds is reported before one in coins.
	/// </summary>
	void KlikNaDugmeSkip ()
	{
		int br_dijamanata = PlayerPrefs.GetInt("br_dijamanata", 100);
		int br_novcica = PlayerPrefs.GetInt("br_novcica", 100);
		if ((br_dijamanata >= vrednost_skipa_u_dijamantima) &&
		    (br_novcica >= vrednost_oruzja_u_novcicima))
		{
			br_dijamanata -= vrednost_skipa_u_dijamantima;
			br_novcica -= vrednost_oruzja_u_novcicima;
			Osvezi_Broj_Dijamanata_i_Novcica(br_dijamanata, br_novcica);
			
			// Items the player lacked were paid for in diamonds, so counts are clamped at zero.
			// For example, holding 1 of 4 gives -3, which is stored as 0.
			inventar_itema[indeks_itema_1] -= kolicina_itema_1;
			inventar_itema[indeks_itema_2] -= kolicina_itema_2;
			inventar_itema[indeks_itema_3] -= kolicina_itema_3;
			if (inventar_itema[indeks_itema_1] < 0) inventar_itema[indeks_itema_1] = 0;
			if (inventar_itema[indeks_itema_2] < 0) inventar_itema[indeks_itema_2] = 0;
			if (inventar_itema[indeks_itema_3] < 0) inventar_itema[indeks_itema_3] = 0;
			Osvezi_Vrednosti_U_Inventaru();
			Otkljucaj_Lika();
			KlikNaDugmeBack();
		}
		else if (br_dijamanata < vrednost_skipa_u_dijamantima)
		{
			// Not enough diamonds: open the diamond purchase in the interface controller and close
			// this dialog.
			KlikNaDugmePlusDijamanti();
		}
		else
		{
			KlikNaDugmePlusNovcici();
		}
	}
	
	void Posalji_Na_Shop()
	{
	}
	
	/// <summary>
	/// Both "plus" handlers hand off to the interface controller by message name and then close
	/// this dialog.
	/// </summary>
	void KlikNaDugmePlusDijamanti ()
	{
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusDijamanti");
		KlikNaDugmeBack();
	}
	
	void KlikNaDugmePlusNovcici ()
	{
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusNovcici");
		KlikNaDugmeBack();
	}
	
	/// <summary>
	/// Only checks coins. The assemble button objects are shown only when the skip cost is zero,
	/// which means every item count already suffices.
	/// </summary>
	void KlikNaDugmeAssemble ()
	{
		if (PlayerPrefs.GetInt("br_novcica", 100) >= vrednost_oruzja_u_novcicima)
		{
			//oduzmem iteme i novcice
			inventar_itema[indeks_itema_1] -= kolicina_itema_1;
			inventar_itema[indeks_itema_2] -= kolicina_itema_2;
			inventar_itema[indeks_itema_3] -= kolicina_itema_3;
			
			int br_dijamanata = PlayerPrefs.GetInt("br_dijamanata", 100);
			int br_novcica = PlayerPrefs.GetInt("br_novcica", 100);
			br_novcica -= vrednost_oruzja_u_novcicima;
			Osvezi_Broj_Dijamanata_i_Novcica(br_dijamanata, br_novcica);
			
			// Only the character-item part of the inventory is saved, because every required index
			// is 20 or more.
			Osvezi_Vrednosti_U_Inventaru();
			Otkljucaj_Lika();
			KlikNaDugmeBack();
		}
		else
		{
			KlikNaDugmePlusNovcici();
		}
	}
	
	/// <summary>
	/// Tells the character controller to assemble by message, shows the assembling screen, and
	/// starts closing this dialog.
	/// </summary>
	void Otkljucaj_Lika()
	{
		//sklapam lika
		Interfejs_kontroler_likova.SendMessage("Sklapaj_Stoko");
		EkranAssembling.SetActive(true);
		
		KlikNaDugmeBack();
	}
	
	/// <summary>
	/// Saves both balances, then has the health controller redraw its displayed counts from them.
	/// </summary>
	void Osvezi_Broj_Dijamanata_i_Novcica (int br_dijamanata, int br_novcica)
	{
		PlayerPrefs.SetInt("br_dijamanata", br_dijamanata);
		PlayerPrefs.SetInt("br_novcica", br_novcica);
		
		//pozovem health da osvezi brojeve
		KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
	}
	
	void Procitaj_Koji_je_Lik_Kliknut ()
	{
		// Defaults to character 1 when nothing was saved.
		indeks_likka_za_sklapanje = PlayerPrefs.GetInt("indeks_lika_za_sklapanje", 1);
		cena_oruzja = 5000;
	}
	
	void Setuj_Potrebne_Iteme_i_Cenu ()
	{
		// The combined inventory must be loaded before the counts below index into it.
		Ucitaj_Vrednosti_Iz_Inventara();
		
		// Each character needs 4 of item 1, 3 of item 2 and 2 of item 3, with indices between 20
		// and 33 in the combined inventory, plus its name text.
		switch (indeks_likka_za_sklapanje)
		{
		case 0:
		{
			indeks_itema_1 = 20;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 32;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 31;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[193].easy_font_text.Text;
			break;
		}
		case 1:
		{
			indeks_itema_1 = 28;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 21;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 27;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[195].easy_font_text.Text;
			break;
		}
		case 2:
		{
			indeks_itema_1 = 26;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 32;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 30;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[197].easy_font_text.Text;
			break;
		}
		case 3:
		{
			indeks_itema_1 = 32;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 20;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 33;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[199].easy_font_text.Text;
			break;
		}
		case 4:
		{
			indeks_itema_1 = 20;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 28;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 33;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[201].easy_font_text.Text;
			break;
		}
		case 5:
		{
			indeks_itema_1 = 24;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 22;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 27;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[203].easy_font_text.Text;
			break;
		}
		case 6:
		{
			indeks_itema_1 = 25;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 26;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 30;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[205].easy_font_text.Text;
			break;
		}
		case 7:
		{
			indeks_itema_1 = 24;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 32;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 31;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[207].easy_font_text.Text;
			break;
		}
		case 8:
		{
			indeks_itema_1 = 29;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 24;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 27;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[209].easy_font_text.Text;
			break;
		}
		case 9:
		{
			indeks_itema_1 = 23;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 25;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 31;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[211].easy_font_text.Text;
			break;
		}
		case 10:
		{
			indeks_itema_1 = 22;
			kolicina_itema_1 = 4;
			indeks_itema_2 = 23;
			kolicina_itema_2 = 3; 
			indeks_itema_3 = 33;
			kolicina_itema_3 = 2;
			ime_diktatora.Text = spisak_tekstova.tekstovi[213].easy_font_text.Text;
			break;
		}
		}
		
		// Shows "held / required", for example "1 / 4".
		text_koliko_od_koliko_item_1.Text = inventar_itema[indeks_itema_1].ToString() + " / " + kolicina_itema_1.ToString();
		text_koliko_od_koliko_item_1.RefreshMeshEditor();
		
		text_koliko_od_koliko_item_2.Text = inventar_itema[indeks_itema_2].ToString() + " / " + kolicina_itema_2.ToString();
		text_koliko_od_koliko_item_2.RefreshMeshEditor();
		
		text_koliko_od_koliko_item_3.Text = inventar_itema[indeks_itema_3].ToString() + " / " + kolicina_itema_3.ToString();
		text_koliko_od_koliko_item_3.RefreshMeshEditor();
		
		text_cena_oruzja_u_novcicima.Text = cena_oruzja.ToString();
		text_cena_oruzja_u_novcicima.RefreshMeshEditor();
		vrednost_oruzja_u_novcicima = cena_oruzja;
		
		// Icon child i stands for combined index 20 + i, so all icons are hidden and only the
		// required one is shown.
		for (int i=0; i<slicica_item_1.childCount; i++)
		{
			slicica_item_1.GetChild(i).gameObject.SetActive(false);
		}
		slicica_item_1.GetChild(indeks_itema_1-20).gameObject.SetActive(true);
		
		for (int i=0; i<slicica_item_2.childCount; i++)
		{
			slicica_item_2.GetChild(i).gameObject.SetActive(false);
		}
		slicica_item_2.GetChild(indeks_itema_2-20).gameObject.SetActive(true);
		
		for (int i=0; i<slicica_item_3.childCount; i++)
		{
			slicica_item_3.GetChild(i).gameObject.SetActive(false);
		}
		slicica_item_3.GetChild(indeks_itema_3-20).gameObject.SetActive(true);
		
		//resetujem sve slicice oruzja
		for (int i=0; i<slicica_oruzja.childCount; i++)
		{
			if (slicica_oruzja.GetChild(i).gameObject.activeInHierarchy)
			{
				slicica_oruzja.GetChild(i).gameObject.SetActive(false);
			}
		}
		//pokazujem samo onu koja mi treba
		slicica_oruzja.GetChild(indeks_likka_za_sklapanje).gameObject.SetActive(true);
		
		// Must run after the counts are set, since it compares them with the inventory.
		IzracunajUkupnuVrednostSkipa();
	}
	
	/// <summary>
	/// Builds one array with the 20 standard items at indices 0 to 19 and the 14 character items at
	/// 20 to 33, matching the 34 entries of vrednosti_itema.
	/// </summary>
	void Ucitaj_Vrednosti_Iz_Inventara ()
	{
		int [] lik_itemi = PlayerPrefsX.GetIntArray("itemi_inventar_za_likove", 0, 14);
		int [] itemi_standardni = PlayerPrefsX.GetIntArray("itemi_inventar", 0, 20);
		
		inventar_itema = new int [lik_itemi.Length + itemi_standardni.Length];
		
		for (int i=0; i<inventar_itema.Length; i++)
		{
			if (i<20)
			{
				inventar_itema [i] = itemi_standardni [i];
			}
			else
			{
				inventar_itema [i] = lik_itemi [i - 20];
			}
		}
	}
	
	/// <summary>
	/// Writes indices 20 and up back as the character-item array. The array has 24 slots, so the 14
	/// copied values are followed by zeros.
	/// </summary>
	void Osvezi_Vrednosti_U_Inventaru ()
	{
		int [] lik_itemi = new int[24];
		for (int i=20; i<inventar_itema.Length; i++)
		{
			lik_itemi [i - 20] = inventar_itema [i];
		}
		PlayerPrefsX.SetIntArray("itemi_inventar_za_likove", lik_itemi);
	}
	
	/// <summary>
	/// Prices each shortfall with vrednosti_itema and sums them. For example, if item 20 (price 33)
	/// is needed 4 times and 1 is held, the cost is 3 × 33 = 99; items already held in enough
	/// number add 0.
	/// </summary>
	void IzracunajUkupnuVrednostSkipa ()
	{
		int vrednost_item_1 = 0;
		int vrednost_item_2 = 0;
		int vrednost_item_3 = 0;
		
		
		
		if (inventar_itema[indeks_itema_1] < kolicina_itema_1)
		{
			vrednost_item_1 =  (kolicina_itema_1 - inventar_itema[indeks_itema_1])*vrednosti_itema[indeks_itema_1];
			chekmarkovi[0].SetActive(false);
		}
		else
		{
			chekmarkovi[0].SetActive(true);
		}
		
		if (inventar_itema[indeks_itema_2] < kolicina_itema_2)
		{
			vrednost_item_2 =  (kolicina_itema_2 - inventar_itema[indeks_itema_2])*vrednosti_itema[indeks_itema_2];	
			chekmarkovi[1].SetActive(false);
		}
		else
		{
			chekmarkovi[1].SetActive(true);
		}
		
		if (inventar_itema[indeks_itema_3] < kolicina_itema_3)
		{
			vrednost_item_3 = (kolicina_itema_3 - inventar_itema[indeks_itema_3])*vrednosti_itema[indeks_itema_3];
			chekmarkovi[2].SetActive(false);
		}
		else
		{
			chekmarkovi[2].SetActive(true);
		}
		
		vrednost_skipa_u_dijamantima =  vrednost_item_1 + vrednost_item_2 + vrednost_item_3;
		
		// With a zero cost, the assemble look is shown and the economy block moves to the lower
		// height. Otherwise the skip look is shown at the higher height.
		if (vrednost_skipa_u_dijamantima == 0)
		{
			PromeniIzgledDugmeta(false);
			Ekonomija.localPosition = new Vector3 (Ekonomija.localPosition.x, 0.12f, Ekonomija.localPosition.z);
		}
		else
		{
			PromeniIzgledDugmeta(true);
			Ekonomija.localPosition = new Vector3 (Ekonomija.localPosition.x, 0.52f, Ekonomija.localPosition.z);
		}
	}
	
	/// <summary>
	/// Shows either the skip objects or the assemble objects, never both.
	/// </summary>
	void PromeniIzgledDugmeta (bool da_li_je_skip)
	{
		
		
		for (int i=0; i<objekti_za_dugme_skip.Length; i++)
		{
			objekti_za_dugme_skip[i].SetActive(da_li_je_skip);
		}
		
		for (int i=0; i<objekti_za_dugme_assemble.Length; i++)
		{
			objekti_za_dugme_assemble[i].SetActive(!da_li_je_skip);
		}
	}
	
	/// <summary>
	/// Must run only once per enable, after the raw cost is computed, or the factor would compound.
	/// For example, 99 × 1.15 = 113.85, which the int cast truncates to 113.
	/// </summary>
	void Setuj_Broj_Dijamanata_Potrebnih_Za_Skip ()
	{
		float korekcijska_konstanta = 1.15f;
		float temp = vrednost_skipa_u_dijamantima * korekcijska_konstanta;
		
		vrednost_skipa_u_dijamantima = (int)temp;
		text_cena_skipa.Text = vrednost_skipa_u_dijamantima.ToString();
		text_cena_skipa.RefreshMeshEditor();
	}
	
	/// <summary>
	/// Rebuilds the meshes of all texts after their values are set.
	/// </summary>
	void Refreshuj_Tekstove ()
	{
		for (int i=0; i<tekstovi_svi.Length; i++)
		{
			tekstovi_svi[i].RefreshMeshEditor();
		}
		
		text_koliko_od_koliko_item_1.RefreshMeshEditor();
		text_koliko_od_koliko_item_2.RefreshMeshEditor();
		text_koliko_od_koliko_item_3.RefreshMeshEditor();
		text_cena_oruzja_u_novcicima.RefreshMeshEditor();
		text_cena_skipa.RefreshMeshEditor();
	}
}
