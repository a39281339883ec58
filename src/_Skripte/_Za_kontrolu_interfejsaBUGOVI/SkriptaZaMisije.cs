/*
 * Fills one mission card from Skripta_Misije_Sve.opisi[indeks_misije] each time the object is
 * enabled. It writes the title, description, skip and collect labels, the reward icons and
 * amounts, the skip cost and the progress as "done / needed", and shows the Collect button once
 * progress reaches the goal. Finally it rebuilds the EasyFontTextMesh meshes so the new text is
 * drawn.
 */
using UnityEngine;

public class SkriptaZaMisije : MonoBehaviour {

	public int indeks_misije;
	public Misije_Glavna Skripta_Misije_Sve;
	public EasyFontTextMesh Naslov;
	public EasyFontTextMesh Opis;
	public TextMesh kolicina_za_skip;
	public EasyFontTextMesh koliko_od_koliko;
	public EasyFontTextMesh skip_tekst;
	public EasyFontTextMesh collect_tekst;
	
	/// <summary>
	/// Icon slots by reward type: 0 diamonds, 1 coins, 2 hearts, 3 xp. The second array is indexed
	/// over the first array's length, so it must be at least as long.
	/// </summary>
	public GameObject[] slicica_nagrada_prvi_deo;
	public GameObject[] slicica_nagrada_drugi_deo;
	public GameObject Skip_dugme;
	public GameObject Collect_dugme;
	
	public TextMesh nagrada_1;
	public TextMesh nagrada_2;

	void OnEnable() {
		Inicijalizuj_Misiju();
	}
	
	
	private void Inicijalizuj_Misiju() {		
		Naslov.Text = Skripta_Misije_Sve.opisi[indeks_misije].Naslov_misije;
		Opis.Text = Skripta_Misije_Sve.opisi[indeks_misije].opis_misije;
		
		skip_tekst.Text = Spisak_Tekstova.specijalni_tekstovi[0];
		collect_tekst.Text = Spisak_Tekstova.specijalni_tekstovi[1];
		
		Aktiviraj_Prave_Slicice();
		
		kolicina_za_skip.text = Skripta_Misije_Sve.opisi[indeks_misije].broj_dijamanata_za_skip.ToString();
		koliko_od_koliko.Text = Skripta_Misije_Sve.opisi[indeks_misije].trenutno_ostvareno.ToString()+" / "+Skripta_Misije_Sve.opisi[indeks_misije].broj_potrebno_za_ostvarenje.ToString();
		
		Proveri_Skip_Collect();
		
		Refreshuj_tekstove();
	}
	
	/// <summary>
	/// Only switches to Collect when the mission is complete; otherwise both buttons keep their
	/// current state.
	/// </summary>
	private void Proveri_Skip_Collect() {
		if(Skripta_Misije_Sve.opisi[indeks_misije].trenutno_ostvareno >= Skripta_Misije_Sve.opisi[indeks_misije].broj_potrebno_za_ostvarenje) {
			AktivirajCollectDugme();
		}
	}
	
	private void AktivirajSkipDugme() {
		Collect_dugme.SetActive(false);
		Skip_dugme.SetActive(true);
	}
	
	private void AktivirajCollectDugme() {
		Collect_dugme.SetActive(true);
		Skip_dugme.SetActive(false);
	}
	
	
	/// <summary>
	/// The first slot takes diamonds if nonzero, else coins, else hearts with xp in the second
	/// slot. The second slot takes the next nonzero type after the first, falling back to xp.
	/// Example: 0 diamonds, 200 coins and 0 hearts gives coins "200" in icon 1 and xp in icon 3.
	/// </summary>
	private void Aktiviraj_Prave_Slicice() {
		int indeks_nagrada_1 = 0;
		int indeks_nagrada_2 = 0;
		
		if(Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_dijamanti > 0) {
			indeks_nagrada_1 = 0;
			nagrada_1.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_dijamanti.ToString();
		} else if(Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_novcici > 0) {
			indeks_nagrada_1 = 1;
			nagrada_1.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_novcici.ToString();
		} else {
			indeks_nagrada_1 = 2;
			indeks_nagrada_2 = 3;
			nagrada_1.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradna_srca.ToString();
			nagrada_2.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_xp.ToString();
		}
		
		if(indeks_nagrada_1 == 0) {
			if(Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_novcici > 0) {
				indeks_nagrada_2 = 1;
				nagrada_2.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_novcici.ToString();
			} else if(Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradna_srca > 0) {
				indeks_nagrada_2 = 2;
				nagrada_2.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradna_srca.ToString();
			} else {
				indeks_nagrada_2 = 3;
				nagrada_2.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_xp.ToString();
			}
		} else if(indeks_nagrada_1 == 1) {
			if(Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradna_srca > 0) {
				indeks_nagrada_2 = 2;
				nagrada_2.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradna_srca.ToString();
			} else {
				indeks_nagrada_2 = 3;
				nagrada_2.text = Skripta_Misije_Sve.opisi[indeks_misije].Nagrade.nagradni_xp.ToString();
			}
		}
		
		// Hides every icon first, because the card is refilled on each enable and old icons would
		// stay visible.
		for(int i=0; i<slicica_nagrada_prvi_deo.Length; i++) {
			slicica_nagrada_prvi_deo[i].SetActive(false);
			slicica_nagrada_drugi_deo[i].SetActive(false);
		}
		
		slicica_nagrada_prvi_deo[indeks_nagrada_1].SetActive(true);
		slicica_nagrada_drugi_deo[indeks_nagrada_2].SetActive(true);
	}
	
	private void Refreshuj_tekstove() {
		Naslov.RefreshMeshEditor();
		Opis.RefreshMeshEditor();
		koliko_od_koliko.RefreshMeshEditor();
		skip_tekst.RefreshMeshEditor();
		collect_tekst.RefreshMeshEditor();
	}
}
