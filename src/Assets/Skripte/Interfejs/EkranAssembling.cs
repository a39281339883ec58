/*
 * Drives a dialog that shows how much assembly time one weapon still has and lets the player
 * finish it at once for diamonds. On enable it reads the chosen weapon from PlayerPrefs. It maps
 * that choice to a picture, a name and a price, then fills in the labels. Update rebuilds the
 * countdown about once a second from the remaining time held in the matching SkrolInterfejs, and
 * closes the dialog when that time reaches zero. The buttons act on release, and only when the
 * release lands on the button that was pressed; skipping subtracts diamonds and zeroes the
 * remaining time.
 */
using UnityEngine;
using System.Collections;

public class EkranAssembling : MonoBehaviour 
{
	/// <summary>
	/// Time.time after which the countdown label is next rebuilt; it starts at zero, so the first
	/// Update refreshes at once.
	/// </summary>
	private float vreme
	;public Transform dugme_back
	;public Transform dugme_skip
	;//Interfejs
	/// <summary>
	/// Button hit on mouse down; a release only counts when it hits this same transform.
	/// </summary>
	private Transform temp_transform
	;private bool pustena_animacija_dugmeta
	;private Transform transform_koji_se_animira
	;public GameObject KontrolerHealth
	;public GameObject KontrolerInterfejsa
	;public EasyFontTextMesh tekst
	;public SkrolInterfejs[] Skripte_Interfejs_oruzja
	;private int indeks_oruzja_za_sklapanje
	;private int indeks_unutar_kategorije
	;public EasyFontTextMesh ime_oruzja
	;public Spisak_Tekstova spisak_tekstova
	;private float granicno_vreme = 1.0f
	;private int cena = 20
	;private int vreme_za_parsiranje = 1000
	;public EasyFontTextMesh cena_txt
	;private int indeks_kategorije = 1
	;public Transform slicica_oruzja
	;public EasyFontTextMesh naslov
	;public EasyFontTextMesh finish_now
	;public EasyFontTextMesh assemblig_complete_in
	;public GameObject Kontroler_zvuka;
	
	/// <summary>
	/// The order matters: the weapon lookup sets cena and the picture index, and the next two calls
	/// read them.
	/// </summary>
	void OnEnable()
	{
		Procitaj_Koje_Je_Oruzje_Kliknuto()
		;Setuj_Cenu()
		;Setuj_Slicicu_Oruzja()
		;Refreshuj_Tekstove()
		;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Limits the countdown to one rebuild per granicno_vreme seconds (1 s) instead of one per
		// frame.
		if(vreme < Time.time)
		{
			Osvezi_vreme()
			;
		}
		
		// On press, remember which button was hit and play its pressed bounce; no action is
		// triggered yet.
		if(Input.GetMouseButtonDown(0))
		{
			Ray kliknuo_si_mis = Camera.main.ScreenPointToRay(Input.mousePosition)
			;RaycastHit hit;

			if (Physics.Raycast (kliknuo_si_mis, out hit))
			{
				if(hit.transform == dugme_back)
				{
					temp_transform = dugme_back
					;KlikNaDoleDugmeBack()
					;
				}
				else if(hit.transform == dugme_skip)
				{
					temp_transform = dugme_skip
					;KlikNaDoleDugmeSkip()
					;
				}

			}
		}
		// On release, the pressed button always plays Bounce3 to spring back, even when the
		// pointer has moved off it.
		if(Input.GetMouseButtonUp(0))
		{
			if(pustena_animacija_dugmeta == true)
			{
				transform_koji_se_animira.animation["Bounce3"].time = 0
				;transform_koji_se_animira.animation.Play("Bounce3")
				;pustena_animacija_dugmeta = false
				;
			}

			Ray kliknuo_si_mis = Camera.main.ScreenPointToRay(Input.mousePosition)
			;RaycastHit hit;
			
			if (Physics.Raycast (kliknuo_si_mis, out hit))
			{
				// The action fires only when press and release hit the same button, so dragging
				// off a button cancels it.
				if(hit.transform == temp_transform)
				{
					if(hit.transform == dugme_back)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme")
						;KlikNaDugmeBack()
						;
					}
					else if(hit.transform == dugme_skip)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme")
						;KlikNaDugmeSkip()
						;
					}
				}
			}
		}
	}

	/// <summary>
	/// The dialog closes when the app is paused, so OnEnable reads the selection and price again
	/// the next time it opens.
	/// </summary>
	void OnApplicationPause(bool status)
	{
		if(status)
		{
			gameObject.SetActive(false)
			;
		}
	}

	/// <summary>
	/// Marks the back button as pressed so the release handler knows which transform to bounce
	/// back; Bounce2 is rewound to its start so a repeated press replays it fully.
	/// </summary>
	void KlikNaDoleDugmeBack()
	{
		pustena_animacija_dugmeta = true
		;transform_koji_se_animira = dugme_back
		;transform_koji_se_animira.animation["Bounce2"].time = 0
		;transform_koji_se_animira.animation.Play("Bounce2")
		;
	}

	/// <summary>
	/// Same as the back button's press handling, for the skip button.
	/// </summary>
	void KlikNaDoleDugmeSkip()
	{
		pustena_animacija_dugmeta = true
		;transform_koji_se_animira = dugme_skip
		;transform_koji_se_animira.animation["Bounce2"].time = 0
		;transform_koji_se_animira.animation.Play("Bounce2")
		;
	}

	/// <summary>
	/// Stopping by name before starting restarts the exit sequence, so only one copy of it runs at
	/// a time.
	/// </summary>
	void KlikNaDugmeBack()
	{
		StopCoroutine("KlikDugmeBackKorut")
		;StartCoroutine("KlikDugmeBackKorut")
		;
	}

	/// <summary>
	/// Plays the dialog's exit animation from the start, waits its length plus 0.05 s, then
	/// deactivates the dialog.
	/// </summary>
	IEnumerator KlikDugmeBackKorut()
	{
		transform.animation["DijalogAssemblingOdlazi"].time = 0
		;transform.animation.Play("DijalogAssemblingOdlazi")
		;yield return new WaitForSeconds(transform.animation["DijalogAssemblingOdlazi"].length + 0.05f)
		;gameObject.SetActive(false)
		;
	}
	
	/// <summary>
	/// Buys the instant finish. With fewer diamonds than cena, the player is sent to the diamond
	/// purchase handler; otherwise cena is subtracted and stored, e.g. 30 diamonds with cena 26
	/// leave 4. The health controller is told to refresh its counters in both cases.
	/// </summary>
	void KlikNaDugmeSkip()
	{
		int broj_dijamanata = PlayerPrefs.GetInt("br_dijamanata")
		;if(broj_dijamanata < cena)
		{
			KlikNaDugmePlusDijamanti()
			;
		}
		else
		{
			broj_dijamanata = broj_dijamanata - cena
			;PlayerPrefs.SetInt("br_dijamanata", broj_dijamanata)
			;OtkljucajOruzje()
			;
		}
		KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica")
		;
	}

	/// <summary>
	/// Forwards to the interface controller's diamond purchase handler and closes this dialog.
	/// </summary>
	void KlikNaDugmePlusDijamanti()
	{
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusDijamanti")
		;KlikNaDugmeBack()
		;
	}

	/// <summary>
	/// Zeroing the weapon's remaining time makes the next Parsiraj_Vreme, within about a second,
	/// see zero and close the dialog. Categories are numbered from 1, so the SkrolInterfejs array
	/// is read at indeks_kategorije - 1.
	/// </summary>
	void OtkljucajOruzje()
	{		
		PlayerPrefs.SetInt("assembling_oruzje", 10)
		;Skripte_Interfejs_oruzja[indeks_kategorije - 1].potrebno_vreme_za_sklapanje[indeks_unutar_kategorije] = 0
		;
	}

	/// <summary>
	/// Schedules the next refresh one granicno_vreme ahead, then rebuilds the label.
	/// </summary>
	void Osvezi_vreme()
	{
		vreme = Time.time + granicno_vreme
		;Parsiraj_Vreme()
		;
	}

	void Parsiraj_Vreme()
	{
		// The remaining time is read fresh on each refresh rather than kept here; the int cast
		// drops any fraction of a second.
		vreme_za_parsiranje = (int)Skripte_Interfejs_oruzja[indeks_kategorije - 1].potrebno_vreme_za_sklapanje[indeks_unutar_kategorije]
		;if(vreme_za_parsiranje <= 0)
		{
			KlikNaDugmeBack()
			;
		}
		else
		{
			// Splits seconds into hours, minutes and seconds; e.g. 3725 gives 1 hour, remainder
			// 125, then 2 minutes and 5 seconds, shown as "1h 2m 5s".
			int sati = vreme_za_parsiranje / 3600
			;int ostatak_sati = vreme_za_parsiranje % 3600
			;int minuti = ostatak_sati / 60
			;int ostatak_minuti = ostatak_sati % 60
			;if(sati != 0)
			{
				tekst.Text = sati.ToString() + "h " + minuti.ToString() + "m " + ostatak_minuti.ToString() + "s"
				;
			}
			else if(minuti != 0)
			{
				tekst.Text = minuti.ToString() + "m " + ostatak_minuti.ToString() + "s"
				;
			}
			else
			{
				tekst.Text = ostatak_minuti.ToString() + "s"
				;
			}
			
			tekst.RefreshMeshEditor()
			;
		}
	}

	/// <summary>
	/// Reads the selected category and the position within it from PlayerPrefs. The branches cover
	/// categories 1 to 5 and map each listed pair to a picture index from 0 to 49, a name from
	/// spisak_tekstova and a diamond price. Within a category the text index rises by two per step
	/// of the inner index, e.g. pistol position 3 uses text 11 and position 5 uses text 15.
	/// </summary>
	void Procitaj_Koje_Je_Oruzje_Kliknuto()
	{
		// If no branch below matches the pair, the picture index stays as read here (default 1),
		// cena keeps its previous value and the name text is left unchanged.
		indeks_oruzja_za_sklapanje = PlayerPrefs.GetInt("indeks_oruzja_za_sklapanje", 1)
		;indeks_kategorije = PlayerPrefs.GetInt("indeks_kategorije_oruzja", 1)
		;indeks_unutar_kategorije = PlayerPrefs.GetInt("indeks_unutar_kategorije", 0)
		;
		//V001-REV001//pistolji***************************
		if(indeks_kategorije == 1)
		{
			if(indeks_unutar_kategorije == 3)
			{
				indeks_oruzja_za_sklapanje = 0
				;ime_oruzja.Text = spisak_tekstova.tekstovi[11].easy_font_text.Text
				;cena = 20
				;
			}
			else if(indeks_unutar_kategorije == 5)
			{
				indeks_oruzja_za_sklapanje = 1
				;ime_oruzja.Text = spisak_tekstova.tekstovi[15].easy_font_text.Text
				;cena = 26
				;
			}
			else if(indeks_unutar_kategorije == 6)
			{
				indeks_oruzja_za_sklapanje = 2
				;ime_oruzja.Text = spisak_tekstova.tekstovi[17].easy_font_text.Text
				;cena = 1
				;
			}
			else if(indeks_unutar_kategorije == 9)
			{
				indeks_oruzja_za_sklapanje = 3
				;ime_oruzja.Text = spisak_tekstova.tekstovi[23].easy_font_text.Text
				;cena = 40
				;
			}
			else if(indeks_unutar_kategorije == 10)
			{
				indeks_oruzja_za_sklapanje = 4
				;ime_oruzja.Text = spisak_tekstova.tekstovi[25].easy_font_text.Text
				;cena = 10
				;
			}
			else if(indeks_unutar_kategorije == 11)
			{
				indeks_oruzja_za_sklapanje = 5
				;ime_oruzja.Text = spisak_tekstova.tekstovi[27].easy_font_text.Text
				;cena = 52
				;
			}
			else if(indeks_unutar_kategorije == 12)
			{
				indeks_oruzja_za_sklapanje = 6
				;ime_oruzja.Text = spisak_tekstova.tekstovi[29].easy_font_text.Text
				;cena = 60
				;
			}
			else if(indeks_unutar_kategorije == 17)
			{
				indeks_oruzja_za_sklapanje = 7
				;ime_oruzja.Text = spisak_tekstova.tekstovi[39].easy_font_text.Text
				;cena = 70
				;
			}
			else if(indeks_unutar_kategorije == 18)
			{
				indeks_oruzja_za_sklapanje = 8
				;ime_oruzja.Text = spisak_tekstova.tekstovi[41].easy_font_text.Text
				;cena = 100
				;
			}
		}
		//V001-REV001//shotgunovi*************************
		else if(indeks_kategorije == 2)
		{
			if(indeks_unutar_kategorije == 5)
			{
				indeks_oruzja_za_sklapanje = 9
				;ime_oruzja.Text = spisak_tekstova.tekstovi[53].easy_font_text.Text
				;cena = 40
				;
			}
			else if(indeks_unutar_kategorije == 7)
			{
				indeks_oruzja_za_sklapanje = 10
				;ime_oruzja.Text = spisak_tekstova.tekstovi[57].easy_font_text.Text
				;cena = 50
				;
			}
			else if(indeks_unutar_kategorije == 8)
			{
				indeks_oruzja_za_sklapanje = 11
				;ime_oruzja.Text = spisak_tekstova.tekstovi[59].easy_font_text.Text
				;cena = 90
				;
			}
			else if(indeks_unutar_kategorije == 9)
			{
				indeks_oruzja_za_sklapanje = 12
				;ime_oruzja.Text = spisak_tekstova.tekstovi[61].easy_font_text.Text
				;cena = 160
				;
			}
			else if(indeks_unutar_kategorije == 10)
			{
				indeks_oruzja_za_sklapanje = 13
				;ime_oruzja.Text = spisak_tekstova.tekstovi[63].easy_font_text.Text
				;cena = 110
				;
			}
			else if(indeks_unutar_kategorije == 11)
			{
				indeks_oruzja_za_sklapanje = 14
				;ime_oruzja.Text = spisak_tekstova.tekstovi[65].easy_font_text.Text
				;cena = 160
				;
			}
			else if(indeks_unutar_kategorije == 12)
			{
				indeks_oruzja_za_sklapanje = 15
				;ime_oruzja.Text = spisak_tekstova.tekstovi[67].easy_font_text.Text
				;cena = 100
				;
			}
			else if(indeks_unutar_kategorije == 13)
			{
				indeks_oruzja_za_sklapanje = 16
				;ime_oruzja.Text = spisak_tekstova.tekstovi[69].easy_font_text.Text
				;cena = 210
				;
			}
			else if(indeks_unutar_kategorije == 16)
			{
				indeks_oruzja_za_sklapanje = 17
				;ime_oruzja.Text = spisak_tekstova.tekstovi[75].easy_font_text.Text
				;cena = 240
				;
			}
			else if(indeks_unutar_kategorije == 17)
			{
				indeks_oruzja_za_sklapanje = 18
				;ime_oruzja.Text = spisak_tekstova.tekstovi[77].easy_font_text.Text
				;cena = 200
				;
			}
			else if(indeks_unutar_kategorije == 18)
			{
				indeks_oruzja_za_sklapanje = 19
				;ime_oruzja.Text = spisak_tekstova.tekstovi[79].easy_font_text.Text
				;cena = 150
				;
			}
			else if(indeks_unutar_kategorije == 20)
			{
				indeks_oruzja_za_sklapanje = 20
				;ime_oruzja.Text = spisak_tekstova.tekstovi[83].easy_font_text.Text
				;cena = 180
				;
			}
		}
		//V001-REV001//snajperi***************************
		else if(indeks_kategorije == 3)
		{
			if(indeks_unutar_kategorije == 2)
			{
				indeks_oruzja_za_sklapanje = 21
				;ime_oruzja.Text = spisak_tekstova.tekstovi[93].easy_font_text.Text
				;cena = 70
				;
			}
			else if(indeks_unutar_kategorije == 4)
			{
				indeks_oruzja_za_sklapanje = 22
				;ime_oruzja.Text = spisak_tekstova.tekstovi[97].easy_font_text.Text
				;cena = 10
				;
			}
			else if(indeks_unutar_kategorije == 5)
			{
				indeks_oruzja_za_sklapanje = 23
				;ime_oruzja.Text = spisak_tekstova.tekstovi[99].easy_font_text.Text
				;cena = 10
				;
			}
			else if(indeks_unutar_kategorije == 7)
			{
				indeks_oruzja_za_sklapanje = 24
				;ime_oruzja.Text = spisak_tekstova.tekstovi[103].easy_font_text.Text
				;cena = 110
				;
			}
			else if(indeks_unutar_kategorije == 9)
			{
				indeks_oruzja_za_sklapanje = 25
				;ime_oruzja.Text = spisak_tekstova.tekstovi[107].easy_font_text.Text
				;cena = 340
				;
			}
			else if(indeks_unutar_kategorije == 12)
			{
				indeks_oruzja_za_sklapanje = 26
				;ime_oruzja.Text = spisak_tekstova.tekstovi[113].easy_font_text.Text
				;cena = 410
				;
			}
			else if(indeks_unutar_kategorije == 14)
			{
				indeks_oruzja_za_sklapanje = 27
				;ime_oruzja.Text = spisak_tekstova.tekstovi[117].easy_font_text.Text
				;cena = 84
				;
			}
			else if(indeks_unutar_kategorije == 17)
			{
				indeks_oruzja_za_sklapanje = 28
				;ime_oruzja.Text = spisak_tekstova.tekstovi[123].easy_font_text.Text
				;cena = 150
				;
			}
			else if(indeks_unutar_kategorije == 13)
			{
				// Position 13 is tested after 17 but maps to picture 29, so picture numbers follow
				// branch order rather than the inner index.
				indeks_oruzja_za_sklapanje = 29
				;ime_oruzja.Text = spisak_tekstova.tekstovi[115].easy_font_text.Text
				;cena = 320
				;
			}
		}
		//V001-REV001//puskaMitraljezi********************
		else if(indeks_kategorije == 4)
		{
			if(indeks_unutar_kategorije == 0)
			{
				indeks_oruzja_za_sklapanje = 30
				;ime_oruzja.Text = spisak_tekstova.tekstovi[125].easy_font_text.Text
				;cena = 160
				;
			}
			else if(indeks_unutar_kategorije == 1)
			{
				indeks_oruzja_za_sklapanje = 31
				;ime_oruzja.Text = spisak_tekstova.tekstovi[127].easy_font_text.Text
				;cena = 15
				;
			}
			else if(indeks_unutar_kategorije == 3)
			{
				indeks_oruzja_za_sklapanje = 32
				;ime_oruzja.Text = spisak_tekstova.tekstovi[131].easy_font_text.Text
				;cena = 15
				;
			}
			else if(indeks_unutar_kategorije == 4)
			{
				indeks_oruzja_za_sklapanje = 33
				;ime_oruzja.Text = spisak_tekstova.tekstovi[133].easy_font_text.Text
				;cena = 35
				;
			}
			else if(indeks_unutar_kategorije == 6)
			{
				indeks_oruzja_za_sklapanje = 34
				;ime_oruzja.Text = spisak_tekstova.tekstovi[137].easy_font_text.Text
				;cena = 8
				;
			}
			else if(indeks_unutar_kategorije == 8)
			{
				indeks_oruzja_za_sklapanje = 35
				;ime_oruzja.Text = spisak_tekstova.tekstovi[141].easy_font_text.Text
				;cena = 40
				;
			}
			else if(indeks_unutar_kategorije == 10)
			{
				indeks_oruzja_za_sklapanje = 36
				;ime_oruzja.Text = spisak_tekstova.tekstovi[145].easy_font_text.Text
				;cena = 360
				;
			}
			else if(indeks_unutar_kategorije == 12)
			{
				indeks_oruzja_za_sklapanje = 37
				;ime_oruzja.Text = spisak_tekstova.tekstovi[149].easy_font_text.Text
				;cena = 250
				;
			}
			else if(indeks_unutar_kategorije == 13)
			{
				indeks_oruzja_za_sklapanje = 38
				;ime_oruzja.Text = spisak_tekstova.tekstovi[151].easy_font_text.Text
				;cena = 20
				;
			}
		}
		//V001-REV001//mitraljezi*************************
		else if(indeks_kategorije == 5)
		{
			if(indeks_unutar_kategorije == 0)
			{
				indeks_oruzja_za_sklapanje = 39
				;ime_oruzja.Text = spisak_tekstova.tekstovi[155].easy_font_text.Text
				;cena = 110
				;
			}
			else if(indeks_unutar_kategorije == 1)
			{
				indeks_oruzja_za_sklapanje = 40
				;ime_oruzja.Text = spisak_tekstova.tekstovi[157].easy_font_text.Text
				;cena = 76
				;
			}
			else if(indeks_unutar_kategorije == 2)
			{
				indeks_oruzja_za_sklapanje = 41
				;ime_oruzja.Text = spisak_tekstova.tekstovi[159].easy_font_text.Text
				;cena = 380
				;
			}
			else if(indeks_unutar_kategorije == 4)
			{
				indeks_oruzja_za_sklapanje = 42
				;ime_oruzja.Text = spisak_tekstova.tekstovi[163].easy_font_text.Text
				;cena = 90
				;
			}
			else if(indeks_unutar_kategorije == 6)
			{
				indeks_oruzja_za_sklapanje = 43
				;ime_oruzja.Text = spisak_tekstova.tekstovi[167].easy_font_text.Text
				;cena = 10
				;
			}
			else if(indeks_unutar_kategorije == 7)
			{
				indeks_oruzja_za_sklapanje = 44
				;ime_oruzja.Text = spisak_tekstova.tekstovi[169].easy_font_text.Text
				;cena = 170
				;
			}
			else if(indeks_unutar_kategorije == 9)
			{
				indeks_oruzja_za_sklapanje = 45
				;ime_oruzja.Text = spisak_tekstova.tekstovi[173].easy_font_text.Text
				;cena = 70
				;
			}
			else if(indeks_unutar_kategorije == 11)
			{
				indeks_oruzja_za_sklapanje = 46
				;ime_oruzja.Text = spisak_tekstova.tekstovi[177].easy_font_text.Text
				;cena = 160
				;
			}
			else if(indeks_unutar_kategorije == 14)
			{
				indeks_oruzja_za_sklapanje = 47
				;ime_oruzja.Text = spisak_tekstova.tekstovi[183].easy_font_text.Text
				;cena = 420
				;
			}
			else if(indeks_unutar_kategorije == 15)
			{
				indeks_oruzja_za_sklapanje = 48
				;ime_oruzja.Text = spisak_tekstova.tekstovi[185].easy_font_text.Text
				;cena = 160
				;
			}
			else if(indeks_unutar_kategorije == 17)
			{
				indeks_oruzja_za_sklapanje = 49
				;ime_oruzja.Text = spisak_tekstova.tekstovi[189].easy_font_text.Text
				;cena = 840
				;
			}
		}
		
		// The name mesh is rebuilt once, after whichever branch set it.
		ime_oruzja.RefreshMeshEditor()
		;
	}

	/// <summary>
	/// Shows the price chosen by the lookup, so it has to run after
	/// Procitaj_Koje_Je_Oruzje_Kliknuto.
	/// </summary>
	void Setuj_Cenu()
	{
		cena_txt.Text = cena.ToString()
		;cena_txt.RefreshMeshEditor()
		;
	}

	/// <summary>
	/// Hides every active child picture, then shows only the child at the mapped index; child order
	/// is what links the indices 0 to 49 to their pictures.
	/// </summary>
	void Setuj_Slicicu_Oruzja()
	{
		for(int i = 0; i < slicica_oruzja.childCount; i++)
		{
			if(slicica_oruzja.GetChild(i).gameObject.activeInHierarchy)
			{
				slicica_oruzja.GetChild(i).gameObject.SetActive(false)
				;
			}
		}

		slicica_oruzja.GetChild(indeks_oruzja_za_sklapanje).gameObject.SetActive(true)
		;
	}

	/// <summary>
	/// Rebuilds the fixed labels together with the name and price each time the dialog opens.
	/// </summary>
	void Refreshuj_Tekstove()
	{
		ime_oruzja.RefreshMeshEditor()
		;cena_txt.RefreshMeshEditor()
		;naslov.RefreshMeshEditor()
		;
		finish_now.RefreshMeshEditor()
		;assemblig_complete_in.RefreshMeshEditor()
		;
	}
}
