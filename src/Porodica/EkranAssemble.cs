/*
 * Runs a dialog that lets the player build one weapon from three inventory items, or pay diamonds
 * to cover the missing items. OnEnable reads the chosen weapon's category, position and price from
 * PlayerPrefs, then looks up its recipe. It fills in the counts and icons, computes the diamond
 * cost of the shortfall and scales it, and then rebuilds every text mesh. Update treats a mouse
 * press and release on the same button as a click. A click on assemble or skip spends coins (and
 * diamonds for skip), writes the reduced inventory back to PlayerPrefs, tells other controllers by
 * SendMessage and closes the dialog with an animation.
 */
using UnityEngine;
using System.Collections;

public class EkranAssemble : MonoBehaviour 
{
	public Transform dugme_back;
	public Transform dugme_skip;
	public Transform dugme_assemble;
	/// <summary>
	/// The button hit on mouse-down. A release counts as a click only when its raycast hits this
	/// same transform.
	/// </summary>
	private Transform temp_transform;
	/// <summary>
	/// Set on mouse-down on any of the three buttons and cleared on the next mouse-up, so the
	/// release animation plays once and only on the button that was pressed.
	/// </summary>
	private bool pustena_animacija_dugmeta = false;
	/// <summary>
	/// The button whose press animation is running. Mouse-up plays Bounce3 on it wherever the
	/// release lands.
	/// </summary>
	private Transform transform_koji_se_animira;
	
	public GameObject KontrolerInterfejsa;
	public GameObject Tutorial_GO;
	public GameObject[] Interfejs_kontroleri_oruzja;
	public GameObject EkranAssembling;
	public GameObject KontrolerHealth;
	
	/// <summary>
	/// Global weapon number, 0 to 49 in the lookup in Procitaj_Koje_Je_Oruzje_Kliknuto. It picks
	/// the recipe, the weapon icon child and the name text.
	/// </summary>
	private int indeks_oruzja_za_sklapanje = 0;
	/// <summary>
	/// Each pair below is an index into inventar_itema and vrednosti_itema, plus the quantity the
	/// recipe needs. Setuj_Potrebne_Iteme_i_Cenu fills all six on each enable.
	/// </summary>
	private int indeks_itema_1 = 0;
	private int kolicina_itema_1 = 0;
	private int indeks_itema_2 = 0;
	private int kolicina_itema_2 = 0;
	private int indeks_itema_3 = 0;
	private int kolicina_itema_3 = 0;
	/// <summary>
	/// Coin price read from PlayerPrefs "trenutna_cena". It defaults to 0 when the key is missing.
	/// </summary>
	private int cena_oruzja = 0;
	
	public EasyFontTextMesh ime_oruzja;
	public Spisak_Tekstova spisak_tekstova;
	public EasyFontTextMesh text_koliko_od_koliko_item_1;
	public EasyFontTextMesh text_koliko_od_koliko_item_2;
	public EasyFontTextMesh text_koliko_od_koliko_item_3;
	public EasyFontTextMesh text_cena_oruzja_u_novcicima;
	public Transform slicica_item_1;
	public Transform slicica_item_2;
	public Transform slicica_item_3;
	public Transform slicica_oruzja;
	/// <summary>
	/// Three checkmarks, one per recipe slot in order. Each is shown when the owned count covers
	/// that slot's need.
	/// </summary>
	public GameObject[] chekmarkovi;
	public Transform Ekonomija;
	/// <summary>
	/// The skip and assemble groups are toggled as opposites by PromeniIzgledDugmeta, so only one
	/// look is visible at a time.
	/// </summary>
	public GameObject[] objekti_za_dugme_skip;
	public GameObject[] objekti_za_dugme_assemble;
	public EasyFontTextMesh text_cena_skipa;
	/// <summary>
	/// Owned count per item index, 20 slots. Ucitaj_Vrednosti_Iz_Inventara replaces this array on
	/// each enable, so the initial allocation is only a placeholder.
	/// </summary>
	private int[] inventar_itema = new int [20];
	/// <summary>
	/// Diamond value of one missing unit for each of the 20 item indices. It is indexed the same
	/// way as inventar_itema.
	/// </summary>
	private int [] vrednosti_itema = new int [20] {11, 16, 22, 27, 33, 34, 17, 15, 35, 23, 27, 32, 16, 12, 15, 12, 23, 27, 34, 110}; 
	 
	/// <summary>
	/// Holds the raw shortfall sum from IzracunajUkupnuVrednostSkipa first, then the value scaled
	/// by Setuj_Broj_Dijamanata_Potrebnih_Za_Skip. The starting 10 is overwritten on every enable.
	/// </summary>
	private int vrednost_skipa_u_dijamantima = 10;
	/// <summary>
	/// Copied from cena_oruzja in Setuj_Potrebne_Iteme_i_Cenu. Both click handlers check coins
	/// against it.
	/// </summary>
	private int vrednost_oruzja_u_novcicima;
	
	public EasyFontTextMesh naslov;
	public EasyFontTextMesh requirements;
	public EasyFontTextMesh get_it_now;
	
	public GameObject Kontroler_zvuka;
	
	private void OnDisable()
	{
	}
	
	/// <summary>
	/// Order matters here. The weapon index and price must be read before the recipe lookup, and
	/// the recipe step computes the raw skip sum that the diamond step then multiplies by 1.15.
	/// Calling the diamond step again without recomputing would scale an already scaled value.
	/// </summary>
	private void OnEnable()
	{
		Procitaj_Koje_Je_Oruzje_Kliknuto();
		Setuj_Potrebne_Iteme_i_Cenu();
		Proveri_Da_Li_Se_Kupuje_ili_Sklapa();
		Setuj_Slicicu_Oruzja_i_Izgled_Dijaloga();
		Setuj_Broj_Dijamanata_Potrebnih_Za_Skip();
		Refreshuj_Tekstove();
	}
	
	private void Update()
	{		
		// Press phase. The raycast decides which of the three buttons was pressed, and only that
		// button starts its Bounce2 animation. Camera.main must exist, and the buttons need
		// colliders for the hit test.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit)) 
			{
				if(hit.transform == dugme_back)
				{
					temp_transform = dugme_back;
					KlikNaDoleDugmeBack();
				}
				else if(hit.transform == dugme_skip)
				{
					temp_transform = dugme_skip;
					KlikNaDoleDugmeSkip();
				}
				else if(hit.transform == dugme_assemble)
				{
					temp_transform = dugme_assemble;
					KlikNaDoleDugmeAssemble();
				}
			}
		}
		// Release phase. First the press animation is ended with Bounce3, then a second raycast
		// checks that the release is over the button that was pressed. If the pointer slides off
		// before release, no action runs.
		if(Input.GetMouseButtonUp(0))
		{
	  		//uradi da se animacija resetuje na 0.0 i samo jednom pusti, kad se resetuje 
	  		//ako je bilo puštene animacije
	  		if(pustena_animacija_dugmeta == true)
	  		{
	  			// Rewinding to time 0 makes the clip play from its start, even if it is still
	  			// playing from an earlier release.
	  			transform_koji_se_animira.animation["Bounce3"].time = 0.0f;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;
	  		}
			
	  		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit)) 
			{
				// Comparing against temp_transform filters out press-on-one, release-on-another
				// gestures.
				if(hit.transform == temp_transform)
				{
		  			if(hit.transform == dugme_back)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeBack();
					}
					else if(hit.transform == dugme_skip)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeSkip();
					}
					else if(hit.transform == dugme_assemble)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeAssemble();
					}
				}
			}
		}
	}
	
//=============================================
	private void KlikNaDoleDugmeBack()
	{
		// Setting the target and rewinding Bounce2 on each press means a quick press on a second
		// button switches the animated target. The release animation then runs on the newest
		// button instead of a stale one.
		pustena_animacija_dugmeta = true; //da ne bi bilo da pustiš animaciju i pritisneš drugo dugme, 
				        				  //da se nakon nekog vremena pusti animacija od prethodnog dugmeta
		transform_koji_se_animira = dugme_back;
  		transform_koji_se_animira.animation["Bounce2"].time = 0.0f;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	private void KlikNaDoleDugmeSkip()
	{
		pustena_animacija_dugmeta = true; //da ne bi bilo da pustiš animaciju i pritisneš drugo dugme, 
				        				  //da se nakon nekog vremena pusti animacija od prethodnog dugmeta
		transform_koji_se_animira = dugme_skip;
  		transform_koji_se_animira.animation["Bounce2"].time = 0.0f;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	private void KlikNaDoleDugmeAssemble()
	{
		pustena_animacija_dugmeta = true; //da ne bi bilo da pustiš animaciju i pritisneš drugo dugme, 
				        				  //da se nakon nekog vremena pusti animacija od prethodnog dugmeta
		transform_koji_se_animira = dugme_assemble;
  		transform_koji_se_animira.animation["Bounce2"].time = 0.0f;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	private void KlikNaDugmeBack()
	{
		// Stopping by name before starting means repeated calls restart the close sequence rather
		// than stacking several coroutines. Skip and assemble reach this method more than once per
		// click through Otkljucaj_Oruzje.
		StopCoroutine("KlikDugmeBackKorut");
		StartCoroutine("KlikDugmeBackKorut");
	}
	
	/// <summary>
	/// Plays the dialog's exit animation and deactivates the object once it has finished. The extra
	/// 0.05 s gives the last frame time to show before SetActive(false) hides it.
	/// </summary>
	IEnumerator KlikDugmeBackKorut()
	{
		transform.animation["DijalogAssembleOdlazi"].time = 0.0f;
		transform.animation.Play("DijalogAssembleOdlazi");
		
		// The wait uses the clip length, so changing the animation length automatically changes
		// when the dialog closes.
		yield return new WaitForSeconds(transform.animation["DijalogAssembleOdlazi"].length + 0.05f);
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Skip succeeds only when the player has enough diamonds for the scaled skip cost and also
	/// enough coins for the weapon price. Both are deducted, and each missing PlayerPrefs key
	/// counts as 100.
	/// </summary>
	private void KlikNaDugmeSkip()
	{
		int br_dijamanata = PlayerPrefs.GetInt("br_dijamanata",100);
		int br_novcica = PlayerPrefs.GetInt("br_novcica",100);
		
		if(br_dijamanata >= vrednost_skipa_u_dijamantima && br_novcica >= vrednost_oruzja_u_novcicima)
		{
			// Example: 200 diamonds, skip cost 112, 150 coins, price 50. This stores 88 diamonds
			// and 100 coins.
			br_dijamanata -= vrednost_skipa_u_dijamantima;
			br_novcica -= vrednost_oruzja_u_novcicima;

			Osvezi_Broj_Dijamanata_i_Novcica(br_dijamanata, br_novcica);
			
			// Skip may cover items the player does not own, so subtracting the full recipe amounts
			// can go below zero. The checks below clamp each slot back to zero.
			inventar_itema[indeks_itema_1] -= kolicina_itema_1;
			inventar_itema[indeks_itema_2] -= kolicina_itema_2;
			inventar_itema[indeks_itema_3] -= kolicina_itema_3;
			
			//provera da ne bude negativno
			if(inventar_itema[indeks_itema_1]<0)
			{
				inventar_itema[indeks_itema_1] = 0;
			}
			if(inventar_itema[indeks_itema_2]<0)
			{
				inventar_itema[indeks_itema_2] = 0;
			}
			if(inventar_itema[indeks_itema_3]<0)
			{
				inventar_itema[indeks_itema_3] = 0;
			}
			
			// The clamped inventory is written to PlayerPrefs before the unlock, so any listener
			// reading the inventory sees the reduced counts.
			Osvezi_Vrednosti_U_Inventaru();
			
			Otkljucaj_Oruzje();
			
			KlikNaDugmeBack();
		}
		else if(br_dijamanata < vrednost_skipa_u_dijamantima)
		{
			KlikNaDugmePlusDijamanti();
		}
		else
		{
			KlikNaDugmePlusNovcici();
		}
	}
	
	private void Posalji_Na_Shop()
	{
	}
	
	private void KlikNaDugmePlusDijamanti()
	{
		// Asks the interface controller to open its diamond top-up flow, then closes this dialog.
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusDijamanti");
		KlikNaDugmeBack();
	}
	
	private void KlikNaDugmePlusNovcici()
	{
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusNovcici");
		KlikNaDugmeBack();
	}
	
	/// <summary>
	/// Assemble checks only the coin balance and subtracts the recipe without clamping. The
	/// assemble look is chosen only when all three owned counts meet the recipe, as decided in
	/// IzracunajUkupnuVrednostSkipa.
	/// </summary>
	private void KlikNaDugmeAssemble()
	{
		if(PlayerPrefs.GetInt("br_novcica",100) >= vrednost_oruzja_u_novcicima)
		{
			inventar_itema[indeks_itema_1] -= kolicina_itema_1;
			inventar_itema[indeks_itema_2] -= kolicina_itema_2;
			inventar_itema[indeks_itema_3] -= kolicina_itema_3;
			
			// Diamonds are read and written back unchanged so that
			// Osvezi_Broj_Dijamanata_i_Novcica can store both values in one call.
			int br_dijamanata = PlayerPrefs.GetInt("br_dijamanata",100);
			int br_novcica = PlayerPrefs.GetInt("br_novcica",100);	
			br_novcica -= vrednost_oruzja_u_novcicima;
			
			Osvezi_Broj_Dijamanata_i_Novcica(br_dijamanata, br_novcica);
			Osvezi_Vrednosti_U_Inventaru();
			
			Otkljucaj_Oruzje();
			KlikNaDugmeBack();
			
			// The tutorial is advanced only while it is still running and sitting on step 20. At
			// any other step the assemble click does not notify it.
			if(Tutorial.kraj_tutoriala == false)
			{
				if(Tutorial.korak_tutoriala == 20)
				{
					Tutorial_GO.SendMessage("Kliknuo_Assemble");
				}
			}
		}
		else
		{
			KlikNaDugmePlusNovcici();
		}
	}
	
	private void Otkljucaj_Oruzje()
	{
		// The weapon category from PlayerPrefs is 1-based, so category 1 addresses element 0 of
		// Interfejs_kontroleri_oruzja. The key must hold a value of at least 1 for the lookup to
		// land inside the array.
		Interfejs_kontroleri_oruzja[PlayerPrefs.GetInt("indeks_kategorije_oruzja")-1].SendMessage("SklapajBre");
		
		// Shows the separate assembling screen while this dialog runs its closing animation.
		EkranAssembling.SetActive(true);
		
		KlikNaDugmeBack();
	}
	
	/// <summary>
	/// Writes both balances to PlayerPrefs, then tells the health controller to refresh its
	/// displayed counts so they match the stored values.
	/// </summary>
	private void Osvezi_Broj_Dijamanata_i_Novcica(int br_dijamanata, int br_novcica)
	{
		PlayerPrefs.SetInt("br_dijamanata", br_dijamanata);
		PlayerPrefs.SetInt("br_novcica", br_novcica);
		
		KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
	}
	
	private void Procitaj_Koje_Je_Oruzje_Kliknuto()
	{
		// The stored weapon index (default 1) is only a fallback. Any matching category and
		// position in the switch below overwrites it, and combinations not listed keep the stored
		// value.
		indeks_oruzja_za_sklapanje = PlayerPrefs.GetInt("indeks_oruzja_za_sklapanje", 1);
		cena_oruzja = PlayerPrefs.GetInt("trenutna_cena");
		
		//PlayerPrefs ovde predstavlja indeks kategorije oruzja koji je kliknut
		int temp_kategorija = PlayerPrefs.GetInt("indeks_kategorije_oruzja");
		int temp_poredak = PlayerPrefs.GetInt("indeks_unutar_kategorije");		
		
#region
		// Maps a category and its position inside that category to a global weapon number, running
		// 0 to 49 from category 1 through 5. Within each category the name text index rises by 2
		// for each step in position. For example, category 1 positions 3, 5 and 6 use texts 11, 15
		// and 17.
		if(temp_kategorija == 1)
		{
			switch(temp_poredak)
			{
			case 3:
				indeks_oruzja_za_sklapanje = 0;
				ime_oruzja.Text = spisak_tekstova.tekstovi[11].easy_font_text.Text;
				break;
			case 5:
				indeks_oruzja_za_sklapanje = 1;
				ime_oruzja.Text = spisak_tekstova.tekstovi[15].easy_font_text.Text;
				break;
			case 6:
				indeks_oruzja_za_sklapanje = 2;
				ime_oruzja.Text = spisak_tekstova.tekstovi[17].easy_font_text.Text;
				break;
			case 9:
				indeks_oruzja_za_sklapanje = 3;
				ime_oruzja.Text = spisak_tekstova.tekstovi[23].easy_font_text.Text;
				break;
			case 10:
				indeks_oruzja_za_sklapanje = 4;
				ime_oruzja.Text = spisak_tekstova.tekstovi[25].easy_font_text.Text;
				break;
			case 11:
				indeks_oruzja_za_sklapanje = 5;
				ime_oruzja.Text = spisak_tekstova.tekstovi[27].easy_font_text.Text;
				break;
			case 12:
				indeks_oruzja_za_sklapanje = 6;
				ime_oruzja.Text = spisak_tekstova.tekstovi[29].easy_font_text.Text;
				break;
			case 17:
				indeks_oruzja_za_sklapanje = 7;
				ime_oruzja.Text = spisak_tekstova.tekstovi[39].easy_font_text.Text;
				break;
			case 18:
				indeks_oruzja_za_sklapanje = 8;
				ime_oruzja.Text = spisak_tekstova.tekstovi[41].easy_font_text.Text;
				break;
			}
		}
		else if(temp_kategorija == 2)
		{
			switch(temp_poredak)
			{
				case 5:
					indeks_oruzja_za_sklapanje = 9;
					ime_oruzja.Text = spisak_tekstova.tekstovi[53].easy_font_text.Text;
					break;
				case 7:
					indeks_oruzja_za_sklapanje = 10;
					ime_oruzja.Text = spisak_tekstova.tekstovi[57].easy_font_text.Text;
					break;
				case 8:
					indeks_oruzja_za_sklapanje = 11;
					ime_oruzja.Text = spisak_tekstova.tekstovi[59].easy_font_text.Text;
					break;
				case 9:
					indeks_oruzja_za_sklapanje = 12;
					ime_oruzja.Text = spisak_tekstova.tekstovi[61].easy_font_text.Text;
					break;
				case 10:
					indeks_oruzja_za_sklapanje = 13;
					ime_oruzja.Text = spisak_tekstova.tekstovi[63].easy_font_text.Text;
					break;
				case 11:
					indeks_oruzja_za_sklapanje = 14;
					ime_oruzja.Text = spisak_tekstova.tekstovi[65].easy_font_text.Text;
					break;
				case 12:
					indeks_oruzja_za_sklapanje = 15;
					ime_oruzja.Text = spisak_tekstova.tekstovi[67].easy_font_text.Text;
					break;
				case 13:
					indeks_oruzja_za_sklapanje = 16;
					ime_oruzja.Text = spisak_tekstova.tekstovi[69].easy_font_text.Text;
					break;
				case 16:
					indeks_oruzja_za_sklapanje = 17;
					ime_oruzja.Text = spisak_tekstova.tekstovi[75].easy_font_text.Text;
					break;
				case 17:
					indeks_oruzja_za_sklapanje = 18;
					ime_oruzja.Text = spisak_tekstova.tekstovi[77].easy_font_text.Text;
					break;
				case 18:
					indeks_oruzja_za_sklapanje = 19;
					ime_oruzja.Text = spisak_tekstova.tekstovi[79].easy_font_text.Text;
					break;
				case 20:
					indeks_oruzja_za_sklapanje = 20;
					ime_oruzja.Text = spisak_tekstova.tekstovi[83].easy_font_text.Text;
					break;
				
			}
		}	
		else if(temp_kategorija == 3)
		{
			switch(temp_poredak)
			{
				case 2:
					indeks_oruzja_za_sklapanje = 21;
					ime_oruzja.Text = spisak_tekstova.tekstovi[93].easy_font_text.Text;
					break;
				case 4:
					indeks_oruzja_za_sklapanje = 22;
					ime_oruzja.Text = spisak_tekstova.tekstovi[97].easy_font_text.Text;
					break;
				case 5:
					indeks_oruzja_za_sklapanje = 23;
					ime_oruzja.Text = spisak_tekstova.tekstovi[99].easy_font_text.Text;
					break;
				case 7:
					indeks_oruzja_za_sklapanje = 24;
					ime_oruzja.Text = spisak_tekstova.tekstovi[103].easy_font_text.Text;
					break;
				case 9:
					indeks_oruzja_za_sklapanje = 25;
					ime_oruzja.Text = spisak_tekstova.tekstovi[107].easy_font_text.Text;
					break;
				case 12:
					indeks_oruzja_za_sklapanje = 26;
					ime_oruzja.Text = spisak_tekstova.tekstovi[113].easy_font_text.Text;
					break;
				case 14:
					indeks_oruzja_za_sklapanje = 27;
					ime_oruzja.Text = spisak_tekstova.tekstovi[117].easy_font_text.Text;
					break;
				case 17:
					indeks_oruzja_za_sklapanje = 28;
					ime_oruzja.Text = spisak_tekstova.tekstovi[123].easy_font_text.Text;
					break;
				// Position 13 sits after 17 here but still maps to weapon 29 and text 115. The
				// order of case labels in a switch does not matter.
				case 13:
					indeks_oruzja_za_sklapanje = 29;
					ime_oruzja.Text = spisak_tekstova.tekstovi[115].easy_font_text.Text;
					break;		
			}
		}	
		else if(temp_kategorija == 4)
		{
			switch(temp_poredak)
			{
				case 0:
					indeks_oruzja_za_sklapanje = 30;
					ime_oruzja.Text = spisak_tekstova.tekstovi[125].easy_font_text.Text;
					break;
				case 1:
					indeks_oruzja_za_sklapanje = 31;
					ime_oruzja.Text = spisak_tekstova.tekstovi[127].easy_font_text.Text;
					break;
				case 3:
					indeks_oruzja_za_sklapanje = 32;
					ime_oruzja.Text = spisak_tekstova.tekstovi[131].easy_font_text.Text;
					break;
				case 4:
					indeks_oruzja_za_sklapanje = 33;
					ime_oruzja.Text = spisak_tekstova.tekstovi[133].easy_font_text.Text;
					break;
				case 6:
					indeks_oruzja_za_sklapanje = 34;
					ime_oruzja.Text = spisak_tekstova.tekstovi[137].easy_font_text.Text;
					break;
				case 8:
					indeks_oruzja_za_sklapanje = 35;
					ime_oruzja.Text = spisak_tekstova.tekstovi[141].easy_font_text.Text;
					break;
				case 10:
					indeks_oruzja_za_sklapanje = 36;
					ime_oruzja.Text = spisak_tekstova.tekstovi[145].easy_font_text.Text;
					break;
				case 12:
					indeks_oruzja_za_sklapanje = 37;
					ime_oruzja.Text = spisak_tekstova.tekstovi[149].easy_font_text.Text;
					break;
				case 13:
					indeks_oruzja_za_sklapanje = 38;
					ime_oruzja.Text = spisak_tekstova.tekstovi[151].easy_font_text.Text;
					break;
			}
		}
		else if(temp_kategorija == 5)
		{
			switch(temp_poredak)
			{
				case 0:
					indeks_oruzja_za_sklapanje = 39;
					ime_oruzja.Text = spisak_tekstova.tekstovi[155].easy_font_text.Text;
					break;
				case 1:
					indeks_oruzja_za_sklapanje = 40;
					ime_oruzja.Text = spisak_tekstova.tekstovi[157].easy_font_text.Text;
					break;
				case 2:
					indeks_oruzja_za_sklapanje = 41;
					ime_oruzja.Text = spisak_tekstova.tekstovi[159].easy_font_text.Text;
					break;
				case 4:
					indeks_oruzja_za_sklapanje = 42;
					ime_oruzja.Text = spisak_tekstova.tekstovi[163].easy_font_text.Text;
					break;
				case 6:
					indeks_oruzja_za_sklapanje = 43;
					ime_oruzja.Text = spisak_tekstova.tekstovi[167].easy_font_text.Text;
					break;
				case 7:
					indeks_oruzja_za_sklapanje = 44;
					ime_oruzja.Text = spisak_tekstova.tekstovi[169].easy_font_text.Text;
					break;
				case 9:
					indeks_oruzja_za_sklapanje = 45;
					ime_oruzja.Text = spisak_tekstova.tekstovi[173].easy_font_text.Text;
					break;
				case 11:
					indeks_oruzja_za_sklapanje = 46;
					ime_oruzja.Text = spisak_tekstova.tekstovi[177].easy_font_text.Text;
					break;
				case 14:
					indeks_oruzja_za_sklapanje = 47;
					ime_oruzja.Text = spisak_tekstova.tekstovi[183].easy_font_text.Text;
					break;
				case 15:
					indeks_oruzja_za_sklapanje = 48;
					ime_oruzja.Text = spisak_tekstova.tekstovi[185].easy_font_text.Text;
					break;
				case 17:
					indeks_oruzja_za_sklapanje = 49;
					ime_oruzja.Text = spisak_tekstova.tekstovi[189].easy_font_text.Text;
					break;
			}
		}
#endregion		
		
		// The name mesh has to be rebuilt after Text changes for the new name to appear.
		ime_oruzja.RefreshMeshEditor();
	}
	
	private void Proveri_Da_Li_Se_Kupuje_ili_Sklapa()
	{
	}
	
	private void Setuj_Slicicu_Oruzja_i_Izgled_Dijaloga()
	{
	}
	
	private void Setuj_Potrebne_Iteme_i_Cenu()
	{
		// The inventory must be loaded before the counts and skip cost below are computed from it.
		Ucitaj_Vrednosti_Iz_Inventara();
		
		// Recipe table: each weapon needs three different item indices, each with a quantity.
		// Weapon numbers outside 0 to 49 fall to the default recipe.
		switch(indeks_oruzja_za_sklapanje)
		{
			case 0:
				indeks_itema_1 = 4;//bakar
				kolicina_itema_1 = 3;
				indeks_itema_2 = 12;//petrolej
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna koža
				kolicina_itema_3 = 1;
				break;
			case 1:
				indeks_itema_1 = 16;//zlatna pločica
				kolicina_itema_1 = 2;
				indeks_itema_2 = 18;//titanijum
				kolicina_itema_2 = 2;
				indeks_itema_3 = 9;//jagnjeća ovca
				kolicina_itema_3 = 2;
				break;
			case 2:
				indeks_itema_1 = 3;//alatka
				kolicina_itema_1 = 2;
				indeks_itema_2 = 15;//repalonit
				kolicina_itema_2 = 2;
				indeks_itema_3 = 0;//delfinska koža
				kolicina_itema_3 = 3;
				break;
			case 3:
				indeks_itema_1 = 2;//mesing
				kolicina_itema_1 = 3;
				indeks_itema_2 = 7;//magnetit
				kolicina_itema_2 = 2;
				indeks_itema_3 = 13;//trigerreon
				kolicina_itema_3 = 2;
				break;
			case 4:
				indeks_itema_1 = 1;//headlight
				kolicina_itema_1 = 2;
				indeks_itema_2 = 14;//rectorium
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna koža
				kolicina_itema_3 = 1;
				break;
			case 5:
				indeks_itema_1 = 17;//fosforna pločica
				kolicina_itema_1 = 3;
				indeks_itema_2 = 11;//karkopal
				kolicina_itema_2 = 2;
				indeks_itema_3 = 5;//turmalin
				kolicina_itema_3 = 1;
				break;
			case 6:
				indeks_itema_1 = 15;//repalonit
				kolicina_itema_1 = 3;
				indeks_itema_2 = 6;//magnezijum
				kolicina_itema_2 = 2;
				indeks_itema_3 = 4;//bakar
				kolicina_itema_3 = 2;
				break;
			case 7:
				indeks_itema_1 = 5;//turmalin
				kolicina_itema_1 = 1;
				indeks_itema_2 = 4;//bakar
				kolicina_itema_2 = 1;
				indeks_itema_3 = 0;//delfinska koža
				kolicina_itema_3 = 4;
				break;
			case 8:
				indeks_itema_1 = 16;//zlato
				kolicina_itema_1 = 3;
				indeks_itema_2 = 9;//jagnjeća ovca
				kolicina_itema_2 = 2;
				indeks_itema_3 = 19;//diamond
				kolicina_itema_3 = 1;
				break;
			case 9:
				indeks_itema_1 = 3;//alatka
				kolicina_itema_1 = 3;
				indeks_itema_2 = 5;//turmalin
				kolicina_itema_2 = 2;
				indeks_itema_3 = 0;//delfinska koža
				kolicina_itema_3 = 2;
				break;
			case 10:
				indeks_itema_1 = 1;//headlight
				kolicina_itema_1 = 3;
				indeks_itema_2 = 15;//repalonit
				kolicina_itema_2 = 2;
				indeks_itema_3 = 7;//magnetit
				kolicina_itema_3 = 2;
				break;
			case 11:
				indeks_itema_1 = 11;//karbopol
				kolicina_itema_1 = 3;
				indeks_itema_2 = 9;//jagnjeća ovca
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna koža
				kolicina_itema_3 = 2;
				break;
			case 12:
				indeks_itema_1 = 5;//turmalin
				kolicina_itema_1 = 3;
				indeks_itema_2 = 6;//magnezijum
				kolicina_itema_2 = 2;
				indeks_itema_3 = 14;//rectorium
				kolicina_itema_3 = 2;
				break;
			case 13:
				indeks_itema_1 = 9;//jagnjeća ovca
				kolicina_itema_1 = 3;
				indeks_itema_2 = 17;//fosfor
				kolicina_itema_2 = 2;
				indeks_itema_3 = 16;//zlato
				kolicina_itema_3 = 2;
				break;
			case 14:
				indeks_itema_1 = 6;//magnezijum
				kolicina_itema_1 = 3;
				indeks_itema_2 = 1;//headlight
				kolicina_itema_2 = 2;
				indeks_itema_3 = 11;//karbopol
				kolicina_itema_3 = 2;
				break;
			case 15:
				indeks_itema_1 = 8;//kožna koža
				kolicina_itema_1 = 3;
				indeks_itema_2 = 2;//mesing
				kolicina_itema_2 = 2;
				indeks_itema_3 = 15;//repalonit
				kolicina_itema_3 = 3;
				break;
			case 16:
				indeks_itema_1 = 10;//kolidium
				kolicina_itema_1 = 3;
				indeks_itema_2 = 5;//turmalin
				kolicina_itema_2 = 2;
				indeks_itema_3 = 2;//mesing
				kolicina_itema_3 = 2;
				break;
			case 17:
				indeks_itema_1 = 0;//delfin koža
				kolicina_itema_1 = 3;
				indeks_itema_2 = 14;//rectorium
				kolicina_itema_2 = 2;
				indeks_itema_3 = 13;//trigerreon
				kolicina_itema_3 = 2;
				break;
			case 18:
				indeks_itema_1 = 15;//repalonit
				kolicina_itema_1 = 3;
				indeks_itema_2 = 17;//fosfor
				kolicina_itema_2 = 2;
				indeks_itema_3 = 18;//titanijum
				kolicina_itema_3 = 2;
				break;
			case 19:
				indeks_itema_1 = 12;//petrolej
				kolicina_itema_1 = 3;
				indeks_itema_2 = 4;//bakar
				kolicina_itema_2 = 2;
				indeks_itema_3 = 2;//mesing
				kolicina_itema_3 = 2;
				break;
			case 20:
				indeks_itema_1 = 3;//alatka
				kolicina_itema_1 = 3;
				indeks_itema_2 = 12;//petrolej
				kolicina_itema_2 = 2;
				indeks_itema_3 = 19;//dijamant
				kolicina_itema_3 = 1;
				break;
			case 21:
				indeks_itema_1 = 14;//rectorium
				kolicina_itema_1 = 3;
				indeks_itema_2 = 3;//alatka
				kolicina_itema_2 = 2;
				indeks_itema_3 = 13;//trigerreon
				kolicina_itema_3 = 2;
				break;
			case 22:
				indeks_itema_1 = 4;//bakar
				kolicina_itema_1 = 3;
				indeks_itema_2 = 12;//petrolej
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna koža
				kolicina_itema_3 = 1;
				break;
			case 23:
				indeks_itema_1 = 7;//magnetit
				kolicina_itema_1 = 3;
				indeks_itema_2 = 9;//jagnjeća ovca
				kolicina_itema_2 = 2;
				indeks_itema_3 = 10;//kolidium
				kolicina_itema_3 = 2;
				break;
			case 24:
				indeks_itema_1 = 1;//headlight
				kolicina_itema_1 = 2;
				indeks_itema_2 = 15;//repalonit
				kolicina_itema_2 = 2;
				indeks_itema_3 = 19;//dijamant
				kolicina_itema_3 = 2;
				break;
			case 25:
				indeks_itema_1 = 12;//petrolej
				kolicina_itema_1 = 3;
				indeks_itema_2 = 0;//delfinska koža
				kolicina_itema_2 = 2;
				indeks_itema_3 = 9;//jagnjece ovce
				kolicina_itema_3 = 2;
				break;
			case 26:
				indeks_itema_1 = 6;//magnezijum
				kolicina_itema_1 = 3;
				indeks_itema_2 = 13;//trigerreon
				kolicina_itema_2 = 2;
				indeks_itema_3 = 16;//zlato
				kolicina_itema_3 = 2;
				break;
			case 27:
				indeks_itema_1 = 10;//kolidium
				kolicina_itema_1 = 3;
				indeks_itema_2 = 18;//titanijum
				kolicina_itema_2 = 2;
				indeks_itema_3 = 4;//bakar
				kolicina_itema_3 = 2;
				break;
			case 28:
				indeks_itema_1 = 2;//mesing
				kolicina_itema_1 = 3;
				indeks_itema_2 = 7;//magnetit
				kolicina_itema_2 = 2;
				indeks_itema_3 = 12;//petrolej
				kolicina_itema_3 = 2;
				break;
			case 29:
				indeks_itema_1 = 15;//repalonit
				kolicina_itema_1 = 3;
				indeks_itema_2 = 1;//headlight
				kolicina_itema_2 = 2;
				indeks_itema_3 = 17;//fosfor
				kolicina_itema_3 = 2;
				break;
			case 30:
				indeks_itema_1 = 14;//rectorium
				kolicina_itema_1 = 3;
				indeks_itema_2 = 17;//fosfor
				kolicina_itema_2 = 2;
				indeks_itema_3 = 18;//titanijum
				kolicina_itema_3 = 2;
				break;
			case 31:
				indeks_itema_1 = 1;//headlight
				kolicina_itema_1 = 3;
				indeks_itema_2 = 6;//magnezijum
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna koža
				kolicina_itema_3 = 2;
				break;
			case 32:
				indeks_itema_1 = 13;//trigerreon
				kolicina_itema_1 = 3;
				indeks_itema_2 = 14;//rectorium
				kolicina_itema_2 = 2;
				indeks_itema_3 = 4;//bakar
				kolicina_itema_3 = 2;
				break;
			case 33:
				indeks_itema_1 = 0;//delfinska
				kolicina_itema_1 = 3;
				indeks_itema_2 = 10;//kollidium
				kolicina_itema_2 = 2;
				indeks_itema_3 = 11;//karbopol
				kolicina_itema_3 = 2;
				break;
			case 34:
				indeks_itema_1 = 16;//zlato
				kolicina_itema_1 = 3;
				indeks_itema_2 = 17;//fosfor
				kolicina_itema_2 = 2;
				indeks_itema_3 = 18;//titaman
				kolicina_itema_3 = 2;
				break;
			case 35:
				indeks_itema_1 = 7;//magnetit
				kolicina_itema_1 = 3;
				indeks_itema_2 = 3;//alatka
				kolicina_itema_2 = 2;
				indeks_itema_3 = 2;//mesing
				kolicina_itema_3 = 2;
				break;
			case 36:
				indeks_itema_1 = 6;//magnezijum
				kolicina_itema_1 = 3;
				indeks_itema_2 = 5;//turmalin
				kolicina_itema_2 = 2;
				indeks_itema_3 = 11;//karbopl
				kolicina_itema_3 = 2;
				break;
			case 37:
				indeks_itema_1 = 4;//bakar
				kolicina_itema_1 = 3;
				indeks_itema_2 = 12;//petrolej
				kolicina_itema_2 = 2;
				indeks_itema_3 = 17;//fosfor
				kolicina_itema_3 = 1;
				break;
			case 38:
				indeks_itema_1 = 16;//zlato
				kolicina_itema_1 = 3;
				indeks_itema_2 = 10;//kolidium
				kolicina_itema_2 = 1;
				indeks_itema_3 = 5;//turmalin
				kolicina_itema_3 = 1;
				break;
			case 39:
				indeks_itema_1 = 9;//jagnjeća
				kolicina_itema_1 = 3;
				indeks_itema_2 = 18;//titanijum
				kolicina_itema_2 = 2;
				indeks_itema_3 = 6;//magnezijum
				kolicina_itema_3 = 2;
				break;
			case 40:
				indeks_itema_1 = 16;//zlato
				kolicina_itema_1 = 3;
				indeks_itema_2 = 17;//fosfor
				kolicina_itema_2 = 2;
				indeks_itema_3 = 19;//dijamant
				kolicina_itema_3 = 2;
				break;
			case 41:
				indeks_itema_1 = 1;//headlight
				kolicina_itema_1 = 3;
				indeks_itema_2 = 3;//alatka
				kolicina_itema_2 = 2;
				indeks_itema_3 = 11;//karbopol
				kolicina_itema_3 = 2;
				break;
			case 42:
				indeks_itema_1 = 7;//magnetit
				kolicina_itema_1 = 3;
				indeks_itema_2 = 12;//petrolej
				kolicina_itema_2 = 2;
				indeks_itema_3 = 19;//dijamant
				kolicina_itema_3 = 2;
				break;
			case 43:
				indeks_itema_1 = 4;//bakar
				kolicina_itema_1 = 3;
				indeks_itema_2 = 12;//petrolej
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna kozan
				kolicina_itema_3 = 1;
				break;
			case 44:
				indeks_itema_1 = 12;//petrolej
				kolicina_itema_1 = 3;
				indeks_itema_2 = 10;//kolidium
				kolicina_itema_2 = 2;
				indeks_itema_3 = 18;//titanijum
				kolicina_itema_3 = 2;
				break;
			case 45:
				indeks_itema_1 = 8;//kožna koža
				kolicina_itema_1 = 3;
				indeks_itema_2 = 13;//trigerreon
				kolicina_itema_2 = 2;
				indeks_itema_3 = 0;//delfinska koža
				kolicina_itema_3 = 2;
				break;
			case 46:
				indeks_itema_1 = 0;//delfinska koža
				kolicina_itema_1 = 3;
				indeks_itema_2 = 13;//trigerreon
				kolicina_itema_2 = 2;
				indeks_itema_3 = 14;//rectorium
				kolicina_itema_3 = 2;
				break;
			case 47:
				indeks_itema_1 = 2;//mesing
				kolicina_itema_1 = 3;
				indeks_itema_2 = 11;//karbopol
				kolicina_itema_2 = 2;
				indeks_itema_3 = 15;//repalonit
				kolicina_itema_3 = 2;
				break;
			case 48:
				indeks_itema_1 = 18;//titanijum
				kolicina_itema_1 = 3;
				indeks_itema_2 = 19;//dijamant
				kolicina_itema_2 = 2;
				indeks_itema_3 = 8;//kožna koža
				kolicina_itema_3 = 2;
				break;
			case 49:
				indeks_itema_1 = 5;//turmalin
				kolicina_itema_1 = 3;
				indeks_itema_2 = 8;//kožna koža
				kolicina_itema_2 = 2;
				indeks_itema_3 = 15;//repalonit
				kolicina_itema_3 = 1;
				break;
			default:
				indeks_itema_1 = 1;//headlight
				kolicina_itema_1 = 1;
				indeks_itema_2 = 2;//mesing
				kolicina_itema_2 = 1;
				indeks_itema_3 = 5;//turmalin
				kolicina_itema_3 = 1;
				break;
		}
	
		// Shows "owned / needed" for each slot, for example "1 / 3" when one unit of a three-unit
		// requirement is owned.
		text_koliko_od_koliko_item_1.Text = inventar_itema[indeks_itema_1] + " / " + kolicina_itema_1;
		text_koliko_od_koliko_item_1.RefreshMeshEditor();
		
		text_koliko_od_koliko_item_2.Text = inventar_itema[indeks_itema_2] + " / " + kolicina_itema_2;
		text_koliko_od_koliko_item_2.RefreshMeshEditor();
		
		text_koliko_od_koliko_item_3.Text = inventar_itema[indeks_itema_3] + " / " + kolicina_itema_3;
		text_koliko_od_koliko_item_3.RefreshMeshEditor();
		
		text_cena_oruzja_u_novcicima.Text = (cena_oruzja).ToString();
		text_cena_oruzja_u_novcicima.RefreshMeshEditor();
	
		// The price shown and the price charged come from the same cena_oruzja value.
		vrednost_oruzja_u_novcicima = cena_oruzja;
	
		//ovde stavi slicicu za svaki item
		for(int i=0; i<slicica_item_1.childCount; i++)
		{
			slicica_item_1.GetChild(i).gameObject.SetActive(false);
		}
		slicica_item_1.GetChild(indeks_itema_1).gameObject.SetActive(true);
		for(int i=0; i<slicica_item_2.childCount; i++)
		{
			slicica_item_2.GetChild(i).gameObject.SetActive(false);
		}
		slicica_item_2.GetChild(indeks_itema_2).gameObject.SetActive(true);
		for(int i=0; i<slicica_item_3.childCount; i++)
		{
			slicica_item_3.GetChild(i).gameObject.SetActive(false);
		}
		slicica_item_3.GetChild(indeks_itema_3).gameObject.SetActive(true);
	
		// The weapon icon holder needs a child for every weapon number that can be reached, up to
		// at least 49.
		for(int i=0; i<slicica_oruzja.childCount; i++)
		{
			if(slicica_oruzja.GetChild(i).gameObject.activeInHierarchy)
			{
				slicica_oruzja.GetChild(i).gameObject.SetActive(false);
			}
		}
		slicica_oruzja.GetChild(indeks_oruzja_za_sklapanje).gameObject.SetActive(true);
		
		// Runs last because it needs the finished recipe and the loaded inventory.
		IzracunajUkupnuVrednostSkipa();
	}
	
	private void Ucitaj_Vrednosti_Iz_Inventara()
	{
		// The arguments pass 0 and 20 to the stored-array reader, so the loaded array is expected
		// to match the 20 item values in length.
		inventar_itema = PlayerPrefsX.GetIntArray("itemi_inventar", 0, 20);
	}
	
	/// <summary>
	/// Writes the whole inventory array back under the same key it was read from.
	/// </summary>
	private void Osvezi_Vrednosti_U_Inventaru()
	{
		PlayerPrefsX.SetIntArray("itemi_inventar", inventar_itema);
	}
	
	/// <summary>
	/// Charges the per-unit diamond value only for missing units. Example: weapon 0 needs 3 of item
	/// 4, 2 of item 12 and 1 of item 8. Owning 1, 0 and 5 gives (3-1)*33 + (2-0)*16 + 0 = 98 raw
	/// diamonds. Only the third checkmark is shown.
	/// </summary>
	private void IzracunajUkupnuVrednostSkipa()
	{
		int vrednost_skipa_za_item_1 = 0;
		int vrednost_skipa_za_item_2 = 0;
		int vrednost_skipa_za_item_3 = 0;
			
		if(inventar_itema[indeks_itema_1] < kolicina_itema_1)
		{
			vrednost_skipa_za_item_1 = ((kolicina_itema_1-inventar_itema[indeks_itema_1]) * vrednosti_itema[indeks_itema_1]); 
			chekmarkovi[0].SetActive(false);
		}
		else
		{
			chekmarkovi[0].SetActive(true);
		}
			
		if(inventar_itema[indeks_itema_2] < kolicina_itema_2)
		{
			vrednost_skipa_za_item_2 = ((kolicina_itema_2-inventar_itema[indeks_itema_2]) * vrednosti_itema[indeks_itema_2]);
			chekmarkovi[1].SetActive(false);
		}
		else
		{
			chekmarkovi[1].SetActive(true);
		}
			
		if(inventar_itema[indeks_itema_3] < kolicina_itema_3)
		{
			vrednost_skipa_za_item_3 = ((kolicina_itema_3-inventar_itema[indeks_itema_3]) * vrednosti_itema[indeks_itema_3]);
			chekmarkovi[2].SetActive(false);
		}
		else
		{
			chekmarkovi[2].SetActive(true);
		}
			
		vrednost_skipa_u_dijamantima = (vrednost_skipa_za_item_1 + vrednost_skipa_za_item_2 + vrednost_skipa_za_item_3);
			
		// A zero sum means every slot is covered, so the dialog shows the assemble look. Any
		// shortfall switches it to the skip look, and the Ekonomija group moves to a different
		// height for each layout.
		if(vrednost_skipa_u_dijamantima == 0)//ako je dugme assemble
		{
			PromeniIzgledDugmeta(false);
			Ekonomija.transform.localPosition = new Vector3(Ekonomija.transform.localPosition.x, 0.03f, Ekonomija.transform.localPosition.z);
		}
		else//ako je dugme skip
		{
			PromeniIzgledDugmeta(true);
			Ekonomija.transform.localPosition = new Vector3(Ekonomija.transform.localPosition.x, 0.37f, Ekonomija.transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Pass true for the skip layout, false for the assemble layout. Every object in each array is
	/// set, so no object is left with a stale state.
	/// </summary>
	private void PromeniIzgledDugmeta(bool da_li_je_skip)
	{
		for(int i=0; i<objekti_za_dugme_skip.Length; i++)
		{
			objekti_za_dugme_skip[i].SetActive(da_li_je_skip);
		}
		
		for(int i=0; i<objekti_za_dugme_assemble.Length; i++)
		{
			objekti_za_dugme_assemble[i].SetActive(!da_li_je_skip);
		}
	}
	
	private void Setuj_Broj_Dijamanata_Potrebnih_Za_Skip()
	{
		// Scales the raw shortfall by 1.15 and truncates toward zero. The earlier raw sum of 98
		// becomes 112.7, shown and charged as 112. A zero sum stays 0.
		float faktor = 1.15f;
		float temp_vrednost_skipa_u_dijamantima = vrednost_skipa_u_dijamantima * faktor;
		vrednost_skipa_u_dijamantima = (int)temp_vrednost_skipa_u_dijamantima;
		
		text_cena_skipa.Text = vrednost_skipa_u_dijamantima.ToString();
		text_cena_skipa.RefreshMeshEditor();
	}
	
	/// <summary>
	/// Runs last in OnEnable so that every text set by the earlier steps has its mesh rebuilt,
	/// including the static title and labels.
	/// </summary>
	private void Refreshuj_Tekstove()
	{
		naslov.RefreshMeshEditor();
		requirements.RefreshMeshEditor();
		get_it_now.RefreshMeshEditor();
		ime_oruzja.RefreshMeshEditor();
		text_koliko_od_koliko_item_1.RefreshMeshEditor();
		text_koliko_od_koliko_item_2.RefreshMeshEditor();
		text_koliko_od_koliko_item_3.RefreshMeshEditor();
		text_cena_skipa.RefreshMeshEditor();
		text_cena_oruzja_u_novcicima.RefreshMeshEditor();
	}
}
