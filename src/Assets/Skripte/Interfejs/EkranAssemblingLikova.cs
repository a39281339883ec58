/*
 * Drives a dialog that shows how much assembly time one character still has and lets the player
 * finish it at once for diamonds. It follows the same flow as the weapon assembly dialog. On
 * enable it reads the chosen character from PlayerPrefs and sets price, name and picture. Update
 * rebuilds the countdown about once a second and closes the dialog at zero, and the buttons act on
 * a release over the pressed button. The remaining times live in one array on
 * Kontroler_Likovi_interfejs, indexed directly by the stored character index.
 */
using System;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using Color = UnityEngine.Color;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class EkranAssemblingLikova : MonoBehaviour 
{
	public Transform dugme_back
	;public Transform dugme_skip
	;//Interfejs
	private Transform temp_transform
	;private bool pustena_animacija_dugmeta
	;private Transform transform_koji_se_animira
	;public GameObject KontrolerHealth
	;public Kontroler_Likovi_interfejs Skripta_Interfejs_Likovi
	;public GameObject KontrolerInterfejsa
	;public EasyFontTextMesh tekst
	;private int indeks_lika_za_sklapanje
	;public EasyFontTextMesh ime_diktatora
	;public Spisak_Tekstova spisak_tekstova
	;private float granicno_vreme = 1.0f
	;private int cena = 20
	;private int vreme_za_parsiranje = 1000
	;public EasyFontTextMesh cena_txt
	;public Transform slicica_likova
	;public EasyFontTextMesh [] tekstovi_svi
	;public GameObject Kontroler_zvuka
	;private float vreme;

	/// <summary>
	/// The labels are rebuilt half a second later through Refresh_Tekst rather than at once; the
	/// lookup still has to run before price and picture are set.
	/// </summary>
	void OnEnable()
	{
		Procitaj_Koji_Je_Lik_Kliknut()
		;Setuj_Cenu()
		;Setuj_Slicicu_Lika()
		;StartCoroutine(Refresh_Tekst())
		;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(vreme < Time.time)
		{
			Osvezi_vreme()
			;
		}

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
				// As in the weapon dialog, the action fires only when press and release hit the
				// same button.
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
	
	void OnApplicationPause(bool status)
	{
		if(status)
		{
			gameObject.SetActive(false)
			;
		}
	}
	
	void KlikNaDoleDugmeBack()
	{
		pustena_animacija_dugmeta = true
		;transform_koji_se_animira = dugme_back
		;transform_koji_se_animira.animation["Bounce2"].time = 0
		;transform_koji_se_animira.animation.Play("Bounce2")
		;
	}
	
	void KlikNaDoleDugmeSkip()
	{
		pustena_animacija_dugmeta = true
		;transform_koji_se_animira = dugme_skip
		;transform_koji_se_animira.animation["Bounce2"].time = 0
		;transform_koji_se_animira.animation.Play("Bounce2")
		;
	}
	
	void KlikNaDugmeBack()
	{
		StopCoroutine("KlikDugmeBackKorut")
		;StartCoroutine("KlikDugmeBackKorut")
		;
	}
	
	IEnumerator KlikDugmeBackKorut()
	{
		transform.animation["DijalogAssemblingOdlazi"].time = 0
		;transform.animation.Play("DijalogAssemblingOdlazi")
		;yield return new WaitForSeconds(transform.animation["DijalogAssemblingOdlazi"].length + 0.05f)
		;gameObject.SetActive(false)
		;
	}

	void KlikNaDugmeSkip()
	{
		// Same purchase rule as the weapon dialog, e.g. 400 diamonds against cena 390 leave 10.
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
			;Otkljucaj_Lika()
			;
		}
		
		KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica")
		;
	}
	
	void KlikNaDugmePlusDijamanti()
	{
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusDijamanti")
		;KlikNaDugmeBack()
		;
	}
	
	/// <summary>
	/// Only the remaining time is zeroed; the next Parsiraj_Vreme sees zero and closes the dialog.
	/// </summary>
	void Otkljucaj_Lika()
	{
		Skripta_Interfejs_Likovi.potrebno_vreme_za_sklapanje[indeks_lika_za_sklapanje] = 0
		;}

	void Osvezi_vreme()
	{
		vreme = Time.time + granicno_vreme
		;Parsiraj_Vreme()
		;
	}

	void Parsiraj_Vreme()
	{
		// Same split as the weapon dialog: 125 seconds left shows as "2m 5s".
		vreme_za_parsiranje = (int)Skripta_Interfejs_Likovi.potrebno_vreme_za_sklapanje[indeks_lika_za_sklapanje]
		;if(vreme_za_parsiranje <= 0)
		{
			KlikNaDugmeBack()
			;
		}
		else
		{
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
	/// Maps character indices 1 to 10 to a price and to the name text at 193 + 2 × index, e.g. 4
	/// gives 150 diamonds and text 201. Any other value keeps the current cena (20 before any
	/// match) and the current name.
	/// </summary>
	void Procitaj_Koji_Je_Lik_Kliknut()
	{
		indeks_lika_za_sklapanje = PlayerPrefs.GetInt("indeks_lika_za_sklapanje", 1)
		;
		if(indeks_lika_za_sklapanje == 1)
		{
			cena = 400
			;ime_diktatora.Text = spisak_tekstova.tekstovi[195].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 2)
		{
			cena = 390
			;ime_diktatora.Text = spisak_tekstova.tekstovi[197].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 3)
		{
			cena = 350
			;ime_diktatora.Text = spisak_tekstova.tekstovi[199].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 4)
		{
			cena = 150
			;ime_diktatora.Text = spisak_tekstova.tekstovi[201].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 5)
		{
			cena = 150
			;ime_diktatora.Text = spisak_tekstova.tekstovi[203].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 6)
		{
			cena = 180
			;ime_diktatora.Text = spisak_tekstova.tekstovi[205].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 7)
		{
			cena = 400
			;ime_diktatora.Text = spisak_tekstova.tekstovi[207].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 8)
		{
			cena = 450
			;ime_diktatora.Text = spisak_tekstova.tekstovi[209].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 9)
		{
			cena = 350
			;ime_diktatora.Text = spisak_tekstova.tekstovi[211].easy_font_text.Text
			;
		}
		else if(indeks_lika_za_sklapanje == 10)
		{
			cena = 250
			;ime_diktatora.Text = spisak_tekstova.tekstovi[213].easy_font_text.Text
			;
		}
		
		ime_diktatora.RefreshMeshEditor()
		;
	}
	
	void Setuj_Cenu()
	{
		cena_txt.Text = cena.ToString()
		;cena_txt.RefreshMeshEditor()
		;
	}
	
	/// <summary>
	/// The stored index also picks the child picture, so child order must line up with the
	/// character indices.
	/// </summary>
	void Setuj_Slicicu_Lika()
	{
		for(int i = 0; i < slicica_likova.childCount; i++)
		{
			if(slicica_likova.GetChild(i).gameObject.activeInHierarchy)
			{
				slicica_likova.GetChild(i).gameObject.SetActive(false)
				;
			}
		}
		
		slicica_likova.GetChild(indeks_lika_za_sklapanje).gameObject.SetActive(true)
		;
	}

	/// <summary>
	/// Waits half a second, then rebuilds every label in tekstovi_svi plus the name and price.
	/// </summary>
	IEnumerator Refresh_Tekst()
	{
		yield return new WaitForSeconds(0.5f)
		;Refreshuj_Tekstove()
		;
	}
	
	void Refreshuj_Tekstove()
	{
		for(int i = 0; i < tekstovi_svi.Length; i++)
		{
			tekstovi_svi[i].RefreshMeshEditor()
			;
		}

		ime_diktatora.RefreshMeshEditor()
		;cena_txt.RefreshMeshEditor()
		;
	}
}
