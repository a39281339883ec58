/*
 * Tracks the player's mission progress and shows a badge counter for missions that have just been
 * completed. On Start it resets saved data when certain keys are missing, then either builds the
 * mission arrays from the Inspector descriptions on the first run or reloads them from
 * PlayerPrefs. Game events then come in through Izbroj_Smrt, Izbroj_Ozivljavanje, Izbroj_Novcice
 * and the Misija_I_rb_N methods. Each one raises the progress of the three enabled missions, saves
 * the whole progress array again and calls Dodaj_Notif_Bedz when a mission reaches its target.
 * Progress is kept twice, in each description's trenutno_ostvareno and in niz_koliko_je_ostvareno,
 * and most paths update both together.
 */
using UnityEngine;

public class Misije_Glavna : MonoBehaviour {

	public GameObject Ekran_Misije;
	public GameObject Kontroler_zvuka;
	/// <summary>
	/// Start reads niz_indekasa_oruzja from entries 0 to 4, so the array needs at least five
	/// entries.
	/// </summary>
	public SkrolInterfejs[] interfejs_oruzja;
	/// <summary>
	/// Receives the OsveziBrojOzivljavanjaDijamanataNovcica message right after the coin and
	/// diamond counts are reset, so it can show the new amounts.
	/// </summary>
	public GameObject kontroler_Health;

	/// <summary>
	/// Stays false until Start finishes. Level_fja checks it so that completions found during
	/// loading do not raise the badge.
	/// </summary>
	bool inicijalizacija_zavrsena=false;

	/// <summary>
	/// Mission descriptions edited in the Inspector. Each position here is the mission index used
	/// by every other array and by the hard-coded indices in the Misija_I_rb_N methods.
	/// </summary>
	public Opisi_Misija[] opisi;
	public GameObject Notification_badge;
	public EasyFontTextMesh broj_u_medjuvremenu_ostvarenih_misija;

	/// <summary>
	/// Holds the mission indices of the three missions currently enabled. Every counting method
	/// loops only over these three slots.
	/// </summary>
	public int[] niz_indekasa_omogucenih_misija=new int[3];
	/// <summary>
	/// Mirror of each description's trenutno_ostvareno, saved under "niz_ostvareno". It has a fixed
	/// length of 90, so opisi may hold at most 90 missions on the first run.
	/// </summary>
	int[] niz_koliko_je_ostvareno=new int[90];
	/// <summary>
	/// Mission indices of the Tip_F missions in the order they appear in opisi. It is rebuilt on
	/// every Start and holds at most seven.
	/// </summary>
	int[] niz_indekasa_misija_za_upgrade=new int[7];
	/// <summary>
	/// Mission indices of the Tip_G missions in the order they appear. It holds at most five, and
	/// Level_fja completes them in this order.
	/// </summary>
	int[] niz_indekasa_misija_tipa_G=new int[5];
	/// <summary>
	/// Weapon numbers taken in pairs: entries 2(k-1) and 2(k-1)+1 count for the Oruzja_za_Tip_B
	/// value k. For example, Cupid (12) matches entries 22 and 23.
	/// </summary>
	int[] rb_oruzja_za_tip_B=new int[]{45,139,122,202,90,220,108,222,59,156,112,219,51,
		145,78,177,67,158,106,188,43,217,89,225,70,180,38,211,109,192,56,143,105,196,64,157};

	void Start () {
		Inicijalizacija_Nizova_Za_Misije();
	}


	/// <summary>
	/// Runs once from Start. It resets saved data if needed, then sets up or restores the mission
	/// state, and finally sets inicijalizacija_zavrsena.
	/// </summary>
	void Inicijalizacija_Nizova_Za_Misije(){

		// Without the tutorial key, "gomilica" is removed so that the reset block below runs.
		if(!PlayerPrefs.HasKey("tutorial_zavrsen")){
			PlayerPrefs.DeleteKey("gomilica");
		}

		// "gomilica" marks that the reset has already happened. When it is missing, all
		// PlayerPrefs are wiped, while the launch count and any cached store prices are kept.
		if(!PlayerPrefs.HasKey("gomilica")){

			// Both branches do the same reset. The only difference is that this branch also writes
			// Korak_tut back as 1.
			if(PlayerPrefs.GetInt("Korak_tut")>0){
				// The launch count must be read before DeleteAll, because DeleteAll erases it. It
				// defaults to 1 when the key is absent.
				int pom_broj_paljenja=PlayerPrefs.GetInt("br_paljenja", 1);

				bool bool_pom_uhvacene_cene=false;
				string pom_s_1=string.Empty;
				string pom_s_2=string.Empty;
				string pom_s_3=string.Empty;
				string pom_s_4=string.Empty;
				string pom_s_5=string.Empty;
				string pom_s_6=string.Empty;

				// The six cached price strings are copied into locals so they can be written back
				// after the wipe.
				if(PlayerPrefs.HasKey("uhvacene_cene")){
					bool_pom_uhvacene_cene=true;
					pom_s_1=PlayerPrefs.GetString("store_cena_double");
					pom_s_2=PlayerPrefs.GetString("store_cena_1");
					pom_s_3=PlayerPrefs.GetString("store_cena_2");
					pom_s_4=PlayerPrefs.GetString("store_cena_3");
					pom_s_5=PlayerPrefs.GetString("store_cena_4");
					pom_s_6=PlayerPrefs.GetString("store_cena_5");
				}

				// Removes every key, including "Inicijalno", so the first-run mission setup
				// further down always runs after a reset.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("br_novcica", 10000);
				PlayerPrefs.SetInt("br_dijamanata", 500);
				// The message is sent after the new coin and diamond values are saved, so the
				// receiver reads the reset amounts.
				kontroler_Health.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
				
				PlayerPrefs.SetInt("gomilica", 1);
				PlayerPrefs.SetInt("Ok_lets_go", 1);
				PlayerPrefs.SetInt("Korak_tut", 1);
				PlayerPrefs.SetInt("br_paljenja", pom_broj_paljenja);
				
				PlayerPrefs.SetInt("notif", 1);

				// Prices are restored only if they were cached before the wipe. The
				// "uhvacene_cene" flag is set again with them, and store_valuta becomes a single
				// space.
				if (bool_pom_uhvacene_cene){
					PlayerPrefs.SetString("store_valuta", " ");
					PlayerPrefs.SetString("store_cena_double", pom_s_1);
					PlayerPrefs.SetString("store_cena_1", pom_s_2);
					PlayerPrefs.SetString("store_cena_2", pom_s_3);
					PlayerPrefs.SetString("store_cena_3", pom_s_4);
					PlayerPrefs.SetString("store_cena_4", pom_s_5);
					PlayerPrefs.SetString("store_cena_5", pom_s_6);
					PlayerPrefs.SetInt("uhvacene_cene", 1);
				}


			}else{
				// Same reset as the branch above, but Korak_tut is not written back.
				int pom_broj_paljenja=PlayerPrefs.GetInt("br_paljenja", 1);

				bool bool_pom_uhvacene_cene=false;
				string pom_s_1=string.Empty;
				string pom_s_2=string.Empty;
				string pom_s_3=string.Empty;
				string pom_s_4=string.Empty;
				string pom_s_5=string.Empty;
				string pom_s_6=string.Empty;
				
				if(PlayerPrefs.HasKey("uhvacene_cene")){
					bool_pom_uhvacene_cene=true;
					pom_s_1=PlayerPrefs.GetString("store_cena_double");
					pom_s_2=PlayerPrefs.GetString("store_cena_1");
					pom_s_3=PlayerPrefs.GetString("store_cena_2");
					pom_s_4=PlayerPrefs.GetString("store_cena_3");
					pom_s_5=PlayerPrefs.GetString("store_cena_4");
					pom_s_6=PlayerPrefs.GetString("store_cena_5");
				}

				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("br_novcica", 10000);
				PlayerPrefs.SetInt("br_dijamanata", 500);
				kontroler_Health.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
				PlayerPrefs.SetInt("Ok_lets_go", 1);
				PlayerPrefs.SetInt("gomilica", 1);
				PlayerPrefs.SetInt("br_paljenja", pom_broj_paljenja);
				PlayerPrefs.SetInt("notif", 1);

				if (bool_pom_uhvacene_cene){
					PlayerPrefs.SetString("store_valuta", " ");
					PlayerPrefs.SetString("store_cena_double", pom_s_1);
					PlayerPrefs.SetString("store_cena_1", pom_s_2);
					PlayerPrefs.SetString("store_cena_2", pom_s_3);
					PlayerPrefs.SetString("store_cena_3", pom_s_4);
					PlayerPrefs.SetString("store_cena_4", pom_s_5);
					PlayerPrefs.SetString("store_cena_5", pom_s_6);
					PlayerPrefs.SetInt("uhvacene_cene", 1);
				}

			}

		}

		// From the second launch on, Reklame(1) is called, but only once Tutorial.kraj_tutoriala
		// is true. On the first launch only the count is logged.
		if(PlayerPrefs.GetInt("br_paljenja")>1){
			if(Tutorial.kraj_tutoriala==true){
				Debug.Log("br_paljenja : "+PlayerPrefs.GetInt("br_paljenja"));
				Komunikacija.Sistem.Reklame(1);
			}
		}else{
			Debug.Log("br_paljenja : "+PlayerPrefs.GetInt("br_paljenja"));
		}
		

		// First run, or first run after a reset: progress and required counts are built from the
		// Inspector descriptions and saved.
		if(!PlayerPrefs.HasKey("Inicijalno")){
			
			PlayerPrefs.SetInt("Inicijalno", 1);

			PlayerPrefs.SetInt("br_ostvarenih", 0);

			int[] niz_koliko_treba=new int[opisi.Length];
			// Filled in descending order from the last mission index. For example, with 90
			// missions it holds 89, 88 and so on down to 3, which is 87 entries.
			int[] niz_redosled=new int[opisi.Length-3];
			int pom_1=0;
			int pom_37=opisi.Length-1;
			int pom_4=0;
			int pom_G=0;
			
			for (int i=0; i<opisi.Length; i++){
				niz_koliko_treba[i]=opisi[i].broj_potrebno_za_ostvarenje;
				niz_koliko_je_ostvareno[i]=opisi[i].trenutno_ostvareno;
				// Takes the first three missions flagged omogucena in list order. If fewer than
				// three are flagged, the unused slots keep 0 and point at mission 0.
				if(opisi[i].omogucena==true && pom_1<3){
					niz_indekasa_omogucenih_misija[pom_1]=i;
					pom_1++;
				}
				if(i<opisi.Length-3){
					niz_redosled[i]=pom_37;
					pom_37--;
				}
				// Type F and type G indices are counted separately. More than seven F or five G
				// missions would overflow their fixed arrays.
				if(opisi[i].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_F){
					niz_indekasa_misija_za_upgrade[pom_4]=i;
					pom_4++;
				}else if(opisi[i].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_G){
					niz_indekasa_misija_tipa_G[pom_G]=i;
					pom_G++;
				}
			}

			// Five all-false arrays, one per weapon interface, sized to that interface's weapon
			// list. They must be saved before Provera_Upgrade_a reads them back.
			bool[] upg_bio_1=new bool[interfejs_oruzja[0].niz_indekasa_oruzja.Length];
			bool[] upg_bio_2=new bool[interfejs_oruzja[1].niz_indekasa_oruzja.Length];
			bool[] upg_bio_3=new bool[interfejs_oruzja[2].niz_indekasa_oruzja.Length];
			bool[] upg_bio_4=new bool[interfejs_oruzja[3].niz_indekasa_oruzja.Length];
			bool[] upg_bio_5=new bool[interfejs_oruzja[4].niz_indekasa_oruzja.Length];

			PlayerPrefsX.SetBoolArray("upgradeovana_1", upg_bio_1);
			PlayerPrefsX.SetBoolArray("upgradeovana_2", upg_bio_2);
			PlayerPrefsX.SetBoolArray("upgradeovana_3", upg_bio_3);
			PlayerPrefsX.SetBoolArray("upgradeovana_4", upg_bio_4);
			PlayerPrefsX.SetBoolArray("upgradeovana_5", upg_bio_5);
			Provera_Upgrade_a();
			Provera_Level_a();
			
			PlayerPrefsX.SetIntArray("niz_potrebno", niz_koliko_treba);
			PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih", niz_redosled);
			PlayerPrefsX.SetIntArray("niz_omogucenih", niz_indekasa_omogucenih_misija);

			// Any of the three enabled missions that is already complete raises the badge while
			// the mission screen is hidden. Up to three calls can occur, which leaves the badge at
			// "3".
			for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
				if(opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno>=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje 
				   && Ekran_Misije.activeInHierarchy==false){
					Dodaj_Notif_Bedz();
				}
			}
			
		}else{
			// Restores the saved progress and the enabled-mission indices. The saved enabled array
			// must have at least three entries, because slots 0 to 2 are used directly below.
			niz_koliko_je_ostvareno=PlayerPrefsX.GetIntArray("niz_ostvareno");
			niz_indekasa_omogucenih_misija=PlayerPrefsX.GetIntArray("niz_omogucenih");

			int pom_4=0;
			int pom_G=0;
			
			// Copies the saved progress into the descriptions and rebuilds the F and G index
			// lists, which are not stored in PlayerPrefs.
			for (int i=0; i<opisi.Length; i++){
				opisi[i].trenutno_ostvareno=niz_koliko_je_ostvareno[i];
				if(opisi[i].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_F){
					niz_indekasa_misija_za_upgrade[pom_4]=i;
					pom_4++;
				}else if(opisi[i].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_G){
					niz_indekasa_misija_tipa_G[pom_G]=i;
					pom_G++;
				}
			}
			// Re-flags the three stored missions as enabled, because the Inspector values of
			// omogucena are not saved.
			opisi[niz_indekasa_omogucenih_misija[0]].omogucena=true;
			opisi[niz_indekasa_omogucenih_misija[1]].omogucena=true;
			opisi[niz_indekasa_omogucenih_misija[2]].omogucena=true;
			Provera_Upgrade_a();
			Provera_Level_a();

			for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
				if(opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno>=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje 
				   && Ekran_Misije.activeInHierarchy==false){
					Dodaj_Notif_Bedz();
				}
			}
		}

		// Keeps the screen from dimming while this scene runs.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		inicijalizacija_zavrsena=true;
	}

	/// <summary>
	/// Marks upgrade missions complete from saved upgrade flags, through Upgrade_2, so no badge or
	/// sound is produced. The flag arrays must be long enough for the fixed indices used here: 14
	/// in sets 1 and 2, 8 in set 4 and 7 in set 5.
	/// </summary>
	void Provera_Upgrade_a(){
		bool[] bool_bacac_plamena=PlayerPrefsX.GetBoolArray("upgradeovana_1");
		bool[] bool_delete_bacac_plamena=PlayerPrefsX.GetBoolArray("upgradeovana_2");
		bool[] bool_radijacioni_sprej=PlayerPrefsX.GetBoolArray("upgradeovana_4");
		bool[] bool_skull_music_grenade=PlayerPrefsX.GetBoolArray("upgradeovana_5");

		if(bool_bacac_plamena[6]==true){	// misija za upgrade
			Upgrade_2(4);
		}
		if (bool_bacac_plamena[14]==true){	// 100 g u plameny
			Upgrade_2(2);
		}
		if (bool_delete_bacac_plamena[14]==true){	// 100 g u y
			Upgrade_2(3);
		}
		if(bool_radijacioni_sprej[2]==true){	//misija upgrade
			Upgrade_2(5);
		}
		if (bool_radijacioni_sprej[5]==true){	//misija 800g u x
			Upgrade_2(1);
		}
		if(bool_radijacioni_sprej[8]==true){	//misija 5k g u x
			Upgrade_2(6);
		}
		if(bool_skull_music_grenade[7]==true){	// upgrade
			Upgrade_2(7);
		}

	}

	void Provera_Level_a(){

	}


	/// <summary>
	/// Called with the number of the weapon that made a kill. It counts the kill for enabled Tip_A
	/// missions and for matching Tip_B missions, then feeds the special missions keyed on specific
	/// weapon numbers.
	/// </summary>
	void Izbroj_Smrt(int rb_murder_weapon_a){
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(opisi[niz_indekasa_omogucenih_misija[i]].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_A){
				// Counting stops once the target is reached, so progress never passes
				// broj_potrebno_za_ostvarenje through this path.
				if(niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]<opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje){
					opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno++;
					niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]++;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno>=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje 
					   && Ekran_Misije.activeInHierarchy==false){
						Dodaj_Notif_Bedz();
					}
				}
				
			}else if(opisi[niz_indekasa_omogucenih_misija[i]].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_B){
				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[0] || rb_murder_weapon_a==rb_oruzja_za_tip_B[1]){

					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Desert_Eagle){
						Dodaj_jedan(i);
						// After a match, moves on to the next enabled slot, so each kill adds at
						// most one per mission.
						continue;
					}

				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[2] || rb_murder_weapon_a==rb_oruzja_za_tip_B[3]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Torch_Sword){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[4] || rb_murder_weapon_a==rb_oruzja_za_tip_B[5]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Lipstick){
						Dodaj_jedan(i);
						continue;
					}
					
				}
				
				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[6] || rb_murder_weapon_a==rb_oruzja_za_tip_B[7]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Slapping_Hand){
						Dodaj_jedan(i);
						continue;
					}
					
				}
				
				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[8] || rb_murder_weapon_a==rb_oruzja_za_tip_B[9]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Cat_Gun){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[10] || rb_murder_weapon_a==rb_oruzja_za_tip_B[11]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Pillow_Killer){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[12] || rb_murder_weapon_a==rb_oruzja_za_tip_B[13]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Shotgun){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[14] || rb_murder_weapon_a==rb_oruzja_za_tip_B[15]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Unicorn_Rocket){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[16] || rb_murder_weapon_a==rb_oruzja_za_tip_B[17]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Guitar_case_Gun){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[18] || rb_murder_weapon_a==rb_oruzja_za_tip_B[19]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Sun){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[20] || rb_murder_weapon_a==rb_oruzja_za_tip_B[21]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Swordfish){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[22] || rb_murder_weapon_a==rb_oruzja_za_tip_B[23]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Cupid){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[24] || rb_murder_weapon_a==rb_oruzja_za_tip_B[25]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Discoball){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[26] || rb_murder_weapon_a==rb_oruzja_za_tip_B[27]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Deadly_Scythe){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[28] || rb_murder_weapon_a==rb_oruzja_za_tip_B[29]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Vampire_mouth){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[30] || rb_murder_weapon_a==rb_oruzja_za_tip_B[31]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.SRIV_shotgun){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[32] || rb_murder_weapon_a==rb_oruzja_za_tip_B[33]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Guillotine){
						Dodaj_jedan(i);
						continue;
					}
					
				}

				if(rb_murder_weapon_a==rb_oruzja_za_tip_B[34] || rb_murder_weapon_a==rb_oruzja_za_tip_B[35]){
					
					if(opisi[niz_indekasa_omogucenih_misija[i]].Oruzje_za_tip_B==Opisi_Misija.Oruzja_za_Tip_B.Flame_thrower){
						Dodaj_jedan(i);
					}
					
				}

			}
		}

		// Mission 10 counts weapon 200 only while the static bool_misija_10 is set.
		if(rb_murder_weapon_a==200 && bool_misija_10==true){
			Misija_I_rb_10(1);
		}

		// Two-step mission 19: weapon 128 or 206 sets ubio_testerom. A later 38 or 211 kill then
		// counts, and the flag stays set, so repeated 38 or 211 kills keep counting.
		if(rb_murder_weapon_a==128 || rb_murder_weapon_a==206){
			Misija_I_rb_19_prvi_deo();	// da bi znao da sam ubio prvo njom [testerom]
		}else if((ubio_testerom==true) && (rb_murder_weapon_a==38 || rb_murder_weapon_a==211)){
			Misija_I_rb_19(1);
		}else if((ubio_testerom==true) && (rb_murder_weapon_a!=38 || rb_murder_weapon_a!=211)){
			Resetuj_Misiju_I_rb_19();	// ako bilo koje drugo oruzje ubije resetuj uslov
		}

																						// 120 | 197 : rb oruzje i blood gun
		if(rb_murder_weapon_a==120 || rb_murder_weapon_a==197){
			Misija_I_rb_56(1);
		}
																						// 110 | 221 : dracila sprej
		if(rb_murder_weapon_a==110 || rb_murder_weapon_a==221){
			Misija_I_rb_33(1);
		}
		// Missions 83 and 88 get one call per kill. Their own date logic allows at most one
		// increase per calendar day.
		Misija_I_rb_83(1);
		Misija_I_rb_88(1);

		Debug.Log("broji smrt a r-b-murder weapona je : "+rb_murder_weapon_a);
	}

	/// <summary>
	/// indeks is a slot (0 to 2) in niz_indekasa_omogucenih_misija, not a mission index. It adds
	/// one, saves, and raises the badge on completion while the mission screen is hidden.
	/// </summary>
	void Dodaj_jedan(int indeks){
		if(niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[indeks]]<opisi[niz_indekasa_omogucenih_misija[indeks]].broj_potrebno_za_ostvarenje){
			opisi[niz_indekasa_omogucenih_misija[indeks]].trenutno_ostvareno++;
			niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[indeks]]++;
			PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
			if(opisi[niz_indekasa_omogucenih_misija[indeks]].trenutno_ostvareno>=opisi[niz_indekasa_omogucenih_misija[indeks]].broj_potrebno_za_ostvarenje 
			   && Ekran_Misije.activeInHierarchy==false){
				Dodaj_Notif_Bedz();
			}
		}
	}

	/// <summary>
	/// Counts one revival for every enabled Tip_C mission that is not yet complete.
	/// </summary>
	void Izbroj_Ozivljavanje(){
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if (opisi[niz_indekasa_omogucenih_misija[i]].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_C){
				if(niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]<opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje){
					opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno++;
					niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]++;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno>=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje 
					   && Ekran_Misije.activeInHierarchy==false){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds koliko coins to enabled Tip_D missions. If the sum would reach or pass the target,
	/// progress is set to the target instead and the badge is raised. For example, with a target of
	/// 5000, progress 4800 and koliko 300, the result is 5000.
	/// </summary>
	public void Izbroj_Novcice(int koliko){
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if (opisi[niz_indekasa_omogucenih_misija[i]].tip_misije==Opisi_Misija.Tipovi_Misija.Tip_D){
				// Example of the plain add: progress 1000, koliko 300, target 5000. Since 1000 <
				// 4700, progress becomes 1300 and no badge is raised.
				if(niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]<opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje-koliko){
					opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
				}else if(niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]<opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje){
					opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje;
					niz_koliko_je_ostvareno[niz_indekasa_omogucenih_misija[i]]=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(opisi[niz_indekasa_omogucenih_misija[i]].trenutno_ostvareno>=opisi[niz_indekasa_omogucenih_misija[i]].broj_potrebno_za_ostvarenje 
					   && Ekran_Misije.activeInHierarchy==false){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Dostigni_Odredjeni_Nivo(){
		
	}

	/// <summary>
	/// Expects rb_oruzja from 1 to 7, meaning the position in niz_indekasa_misija_za_upgrade. It
	/// sets that mission's trenutno_ostvareno to 1 only in memory; niz_koliko_je_ostvareno and the
	/// saved array are not changed.
	/// </summary>
	void Upgrade(int rb_oruzja){
		switch (rb_oruzja){
			case 1:
				opisi[niz_indekasa_misija_za_upgrade[0]].trenutno_ostvareno=1;
				break;
			case 2:
				opisi[niz_indekasa_misija_za_upgrade[1]].trenutno_ostvareno=1;
				break;
			case 3:
				opisi[niz_indekasa_misija_za_upgrade[2]].trenutno_ostvareno=1;
				break;
			case 4:
				opisi[niz_indekasa_misija_za_upgrade[3]].trenutno_ostvareno=1;
				break;
			case 5:
				opisi[niz_indekasa_misija_za_upgrade[4]].trenutno_ostvareno=1;
				break;
			case 6:
				opisi[niz_indekasa_misija_za_upgrade[5]].trenutno_ostvareno=1;
				break;
			case 7:
				opisi[niz_indekasa_misija_za_upgrade[6]].trenutno_ostvareno=1;
				break;
		}
		// The badge is raised only if the upgraded mission is one of the three enabled and the
		// mission screen is hidden. A value outside 1 to 7 makes the [rb_oruzja-1] index fail.
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==niz_indekasa_misija_za_upgrade[rb_oruzja-1] && Ekran_Misije.activeInHierarchy==false){
				Dodaj_Notif_Bedz();
			}
		}
	}

	/// <summary>
	/// Same marking as Upgrade, with no badge. Provera_Upgrade_a uses it while loading.
	/// </summary>
	void Upgrade_2(int rb_oruzja){
		switch (rb_oruzja){
			case 1:
				opisi[niz_indekasa_misija_za_upgrade[0]].trenutno_ostvareno=1;
				break;
			case 2:
				opisi[niz_indekasa_misija_za_upgrade[1]].trenutno_ostvareno=1;
				break;
			case 3:
				opisi[niz_indekasa_misija_za_upgrade[2]].trenutno_ostvareno=1;
				break;
			case 4:
				opisi[niz_indekasa_misija_za_upgrade[3]].trenutno_ostvareno=1;
				break;
			case 5:
				opisi[niz_indekasa_misija_za_upgrade[4]].trenutno_ostvareno=1;
				break;
			case 6:
				opisi[niz_indekasa_misija_za_upgrade[5]].trenutno_ostvareno=1;
				break;
			case 7:
				opisi[niz_indekasa_misija_za_upgrade[6]].trenutno_ostvareno=1;
				break;
		}
	}

	/// <summary>
	/// Completes the first pom Tip_G missions in list order. For example, pom 3 completes G slots
	/// 0, 1 and 2. Only the in-memory descriptions change, and missions already complete are
	/// skipped.
	/// </summary>
	void Level_fja(int pom){
		for (int i = 0; i < niz_indekasa_misija_tipa_G.Length; i++){
			if(pom-1>=i){
				if(opisi[niz_indekasa_misija_tipa_G[i]].trenutno_ostvareno<opisi[niz_indekasa_misija_tipa_G[i]].broj_potrebno_za_ostvarenje){
					opisi[niz_indekasa_misija_tipa_G[i]].trenutno_ostvareno=opisi[niz_indekasa_misija_tipa_G[i]].broj_potrebno_za_ostvarenje;
					for (int j = 0; j < niz_indekasa_omogucenih_misija.Length; j++){
						// The badge requires that the mission is enabled, that loading has
						// finished and that the mission screen is hidden.
						if(niz_indekasa_omogucenih_misija[j]==niz_indekasa_misija_tipa_G[i] && 
						   inicijalizacija_zavrsena==true && Ekran_Misije.activeInHierarchy==false){
							Dodaj_Notif_Bedz();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays the notification sound and steps the badge text. A hidden badge is shown with "1", "1"
	/// becomes "2", and any other text becomes "3", so the count stops at 3.
	/// </summary>
	void Dodaj_Notif_Bedz(){
		Kontroler_zvuka.SendMessage("Notification");
		string pom_broj="1";
		if(Notification_badge.activeInHierarchy==false){
			Notification_badge.SetActive(true);
			broj_u_medjuvremenu_ostvarenih_misija.Text=pom_broj;
			broj_u_medjuvremenu_ostvarenih_misija.RefreshMeshEditor();
		}else{
			pom_broj="1";
			if(broj_u_medjuvremenu_ostvarenih_misija.Text.Equals(pom_broj)){
				pom_broj="2";
				broj_u_medjuvremenu_ostvarenih_misija.Text=pom_broj;
				broj_u_medjuvremenu_ostvarenih_misija.RefreshMeshEditor();
			}else{
				pom_broj="3";
				broj_u_medjuvremenu_ostvarenih_misija.Text=pom_broj;
				broj_u_medjuvremenu_ostvarenih_misija.RefreshMeshEditor();
			}
		}
	}

	/// <summary>
	/// Each Misija_I_rb_N method works on mission index N-1, and only while that mission is
	/// enabled. The badge fires only when progress equals the target exactly, whether or not the
	/// mission screen is shown.
	/// </summary>
	void Misija_I_rb_3(int koliko){			//smak sveta
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==2){
				if(niz_koliko_je_ostvareno[2]<opisi[2].broj_potrebno_za_ostvarenje){
					opisi[2].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[2]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					// A koliko larger than one can step past the target without ever equalling it,
					// and then no badge is raised.
					if(niz_koliko_je_ostvareno[2]==opisi[2].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_10(int koliko){		//range finder can rule you
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==9){
				if(niz_koliko_je_ostvareno[9]<opisi[9].broj_potrebno_za_ostvarenje){
					opisi[9].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[9]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[9]==opisi[9].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_11(int koliko){		// prvo pick me up, zatim rb oruzje	 -- cochlear
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==10){
				if(niz_koliko_je_ostvareno[10]<opisi[10].broj_potrebno_za_ostvarenje){
					opisi[10].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[10]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[10]==opisi[10].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}
	/// <summary>
	/// Sets mission 11 back to zero only while it is not yet complete. A finished mission keeps its
	/// value.
	/// </summary>
	void Resetuj_Misiju_I_rb_11(){
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==10){
				if(niz_koliko_je_ostvareno[10]<opisi[10].broj_potrebno_za_ostvarenje){
					opisi[10].trenutno_ostvareno=0;
					niz_koliko_je_ostvareno[10]=0;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
				}
			}
		}
	}

	void Misija_I_rb_14(int koliko){		//dracila i rb oruzje
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==13){
				if(niz_koliko_je_ostvareno[13]<opisi[13].broj_potrebno_za_ostvarenje){
					opisi[13].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[13]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[13]==opisi[13].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_17(int koliko){		//zombie mop i range finder
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==16){
				if(niz_koliko_je_ostvareno[16]<opisi[16].broj_potrebno_za_ostvarenje){
					opisi[16].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[16]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[16]==opisi[16].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks mission 17 complete and saves, whether or not it is enabled, with no badge.
	/// </summary>
	void Ispunjena_17(){
		opisi[16].trenutno_ostvareno=opisi[16].broj_potrebno_za_ostvarenje;
		niz_koliko_je_ostvareno[16]=opisi[16].broj_potrebno_za_ostvarenje;
		PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
	}

	/// <summary>
	/// Counts only while ubio_testerom is set by the weapon 128 or 206 step in Izbroj_Smrt.
	/// </summary>
	void Misija_I_rb_19(int koliko){		// moser - testerom - running man
		if(ubio_testerom==true){
			for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
				if(niz_indekasa_omogucenih_misija[i]==18){
					if(niz_koliko_je_ostvareno[18]<opisi[18].broj_potrebno_za_ostvarenje){
						opisi[18].trenutno_ostvareno+=koliko;
						niz_koliko_je_ostvareno[18]+=koliko;
						PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
						if(niz_koliko_je_ostvareno[18]==opisi[18].broj_potrebno_za_ostvarenje){
							Dodaj_Notif_Bedz();
						}
					}
				}
			}
		}
	}

	void Misija_I_rb_19_prvi_deo(){		// moser - testerom - running man
		Debug.Log("ubio testerom");
		ubio_testerom=true;
	}

	void Resetuj_Misiju_I_rb_19(){
		Debug.Log("resetuje 19");
		ubio_testerom=false;
	}

	/// <summary>
	/// Counts only while the static aktivan_led is true.
	/// </summary>
	void Misija_I_rb_33(int koliko){		//dracila i hard light
		if(aktivan_led==true){
			for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
				if(niz_indekasa_omogucenih_misija[i]==32){
					if(niz_koliko_je_ostvareno[32]<opisi[32].broj_potrebno_za_ostvarenje){
						opisi[32].trenutno_ostvareno+=koliko;
						niz_koliko_je_ostvareno[32]+=koliko;
						PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
						if(niz_koliko_je_ostvareno[32]==opisi[32].broj_potrebno_za_ostvarenje){
							Dodaj_Notif_Bedz();
						}
					}
				}
			}
		}
	}

	void Misija_I_rb_37(int koliko){		//ubij 25 z u tesarskom nozem za stolom
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==36){
				if(niz_koliko_je_ostvareno[36]<opisi[36].broj_potrebno_za_ostvarenje){
					opisi[36].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[36]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[36]==opisi[36].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_42(int koliko){ //misija 39 (40) -- knife in a wall	--	ubij 350 z tesarskim
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==41){
				if(niz_koliko_je_ostvareno[41]<opisi[41].broj_potrebno_za_ostvarenje){
					opisi[41].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[41]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[41]==opisi[41].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_47(int koliko){ //misija 45 (46) -- take me away		--	ubij 50 z l4d u nakazi
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==46){
				if(niz_koliko_je_ostvareno[46]<opisi[46].broj_potrebno_za_ostvarenje){
					opisi[46].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[46]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[46]==opisi[46].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_52(int koliko){ //misija 50 (51) -- last paycheck		--	ubij 350 z hladnjakom
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==51){
				if(niz_koliko_je_ostvareno[51]<opisi[51].broj_potrebno_za_ostvarenje){
					opisi[51].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[51]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[51]==opisi[51].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_56(int koliko){ //misija 53 (54) -- first kill with new level		--	ubij 30 z dvostrukom ili 50 ispravnom
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==55){
				if(niz_koliko_je_ostvareno[55]<opisi[55].broj_potrebno_za_ostvarenje){
					opisi[55].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[55]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[55]==opisi[55].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	/// <summary>
	/// Completes mission 57 and saves even when it is not enabled. The badge is raised only if it
	/// is one of the three enabled.
	/// </summary>
	void Misija_I_rb_57(int koliko){ //misija 54 (55) -- your heart				--	ispunjena
		opisi[56].trenutno_ostvareno=opisi[56].broj_potrebno_za_ostvarenje;
		niz_koliko_je_ostvareno[56]=opisi[56].broj_potrebno_za_ostvarenje;
		PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==56){
				Dodaj_Notif_Bedz();
			}
		}
	}

	void Misija_I_rb_64(int koliko){ //misija 61 (62) -- happy ending		--	ubij 2000 z promenljivim ili 100 sa svim legendarnim metcima zajedno
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==63){
				if(niz_koliko_je_ostvareno[63]<opisi[63].broj_potrebno_za_ostvarenje){
					opisi[63].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[63]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[63]==opisi[63].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}
	void Misija_I_rb_66(int koliko){ //misija 63 (64) -- you remind me of HER		--	ubij 1000 z lop
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==65){
				if(niz_koliko_je_ostvareno[65]<opisi[65].broj_potrebno_za_ostvarenje){
					opisi[65].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[65]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[65]==opisi[65].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_69(int koliko){ //misija 66 (67) -- sign					--	ubij 400g u zn i hauzu
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==68){
				if(niz_koliko_je_ostvareno[68]<opisi[68].broj_potrebno_za_ostvarenje){
					opisi[68].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[68]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[68]==opisi[68].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}

	void Misija_I_rb_75(int koliko){ //misija 72 (73) -- wrap it up			--	ubij 2000 z nojem.ph
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==74){
				if(niz_koliko_je_ostvareno[74]<opisi[74].broj_potrebno_za_ostvarenje){
					opisi[74].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[74]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[74]==opisi[74].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}
	/// <summary>
	/// Marks mission 75 complete and saves, with no check of the enabled list and no badge.
	/// </summary>
	void Ispunjena_75(){	//misija 72 
		opisi[74].trenutno_ostvareno=opisi[74].broj_potrebno_za_ostvarenje;
		niz_koliko_je_ostvareno[74]=opisi[74].broj_potrebno_za_ostvarenje;
		PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
	}

	void Misija_I_rb_77(int koliko){ //misija 74 (75) -- survivor madjioniarskim		--	ubij 50 z madj
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==76){
				if(niz_koliko_je_ostvareno[76]<opisi[76].broj_potrebno_za_ostvarenje){
					opisi[76].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[76]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
					if(niz_koliko_je_ostvareno[76]==opisi[76].broj_potrebno_za_ostvarenje){
						Dodaj_Notif_Bedz();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same pattern as Misija_I_rb_57, for mission index 79.
	/// </summary>
	void Misija_I_rb_80(int koliko){ //misija 77 (78) -- check up				--	ispunjena
		opisi[79].trenutno_ostvareno=opisi[79].broj_potrebno_za_ostvarenje;
		niz_koliko_je_ostvareno[79]=opisi[79].broj_potrebno_za_ostvarenje;
		PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==79){
				Dodaj_Notif_Bedz();
			}
		}
	}

	void Odigran_Slot(){	//misija 80 slot
		
	}

	/// <summary>
	/// Daily streak. Each counted day stores the next date, and a call on exactly that date adds
	/// one. A later date restarts the streak at koliko, and a call on the same day changes nothing.
	/// Example: count on day 1 stores day 2; day 2 adds one; the next call on day 4 resets to 1.
	/// </summary>
	void Misija_I_rb_83(int koliko){ //ispunjena, tip B
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==82){
				if(opisi[82].trenutno_ostvareno==0){
					PlayerPrefs.SetString("datum_za_misiju_83", System.DateTime.Now.AddDays(1).Date.ToString());	// dodaj sutrasnji dan da bi resetovao ovaj uslov
					opisi[82].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[82]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
				}else if(niz_koliko_je_ostvareno[82]<opisi[82].broj_potrebno_za_ostvarenje){	// ako nije ispunjen ovaj uslov i ako datum nije sutra, nego isti
					// The date string is parsed back with the same current-culture conversion used
					// to write it with ToString.
					System.DateTime datum_pom=System.Convert.ToDateTime(PlayerPrefs.GetString("datum_za_misiju_83"));
					if(datum_pom==System.DateTime.Now.Date){
						PlayerPrefs.SetString("datum_za_misiju_83", System.DateTime.Now.AddDays(1).Date.ToString());	// dodaj sutrasnji dan da bi resetovao ovaj uslov
						opisi[82].trenutno_ostvareno+=koliko;
						niz_koliko_je_ostvareno[82]+=koliko;
						PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
						if(niz_koliko_je_ostvareno[82]==opisi[82].broj_potrebno_za_ostvarenje){
							Dodaj_Notif_Bedz();
						}
					}else if(datum_pom<System.DateTime.Now.Date){	// ukoliko je datum prosao, resetuj ovaj uslov
						opisi[82].trenutno_ostvareno=koliko;
						niz_koliko_je_ostvareno[82]=koliko;
						PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
						PlayerPrefs.SetString("datum_za_misiju_83", System.DateTime.Now.AddDays(1).Date.ToString());	// dodaj sutrasnji dan da bi resetovao ovaj uslov
					}
				}
			}
		}
	}

	/// <summary>
	/// Same daily streak logic as Misija_I_rb_83, for mission index 87 and its own date key.
	/// </summary>
	void Misija_I_rb_88(int koliko){ //ispunjena, tip B		// tog momenta sredio sam da mi se ovaj uslov ispunjava u pozadini
		for (int i = 0; i < niz_indekasa_omogucenih_misija.Length; i++){
			if(niz_indekasa_omogucenih_misija[i]==87){
				if(opisi[87].trenutno_ostvareno==0){
					PlayerPrefs.SetString("datum_za_misiju_88", System.DateTime.Now.AddDays(1).Date.ToString());	// dodaj sutrasnji dan da bi resetovao ovaj uslov
					opisi[87].trenutno_ostvareno+=koliko;
					niz_koliko_je_ostvareno[87]+=koliko;
					PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
				}else if(niz_koliko_je_ostvareno[87]<opisi[87].broj_potrebno_za_ostvarenje){	// ako nije ispunjen ovaj uslov i ako datum nije sutra, nego isti
					System.DateTime datum_pom=System.Convert.ToDateTime(PlayerPrefs.GetString("datum_za_misiju_88"));
					if(datum_pom==System.DateTime.Now.Date){
						PlayerPrefs.SetString("datum_za_misiju_88", System.DateTime.Now.AddDays(1).Date.ToString());	// dodaj sutrasnji dan da bi resetovao ovaj uslov
						opisi[87].trenutno_ostvareno+=koliko;
						niz_koliko_je_ostvareno[87]+=koliko;
						PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
						if(niz_koliko_je_ostvareno[87]==opisi[87].broj_potrebno_za_ostvarenje){
							Dodaj_Notif_Bedz();
						}
					}else if(datum_pom<System.DateTime.Now.Date){	// ukoliko je datum prosao, resetuj ovaj uslov
						opisi[87].trenutno_ostvareno=koliko;
						niz_koliko_je_ostvareno[87]=koliko;
						PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
						PlayerPrefs.SetString("datum_za_misiju_88", System.DateTime.Now.AddDays(1).Date.ToString());	// dodaj sutrasnji dan da bi resetovao ovaj uslov
					}
					
				}
				
			}
		}
	}

	/// <summary>
	/// Zeroes one mission by its index in opisi, not by enabled slot, and saves the whole progress
	/// array.
	/// </summary>
	public void Resetuj_Br_Ostvarenih(int indeks_misije){
		opisi[indeks_misije].trenutno_ostvareno=0;
		niz_koliko_je_ostvareno[indeks_misije]=0;
		PlayerPrefsX.SetIntArray("niz_ostvareno", niz_koliko_je_ostvareno);
	}

	/// <summary>
	/// Logs the array on one line, with each value followed by " | ".
	/// </summary>
	void OdstampajNiz(int[] niz){
		string ispisi=string.Empty;
		for (int i = 0; i < niz.Length; i++){
			ispisi+=niz[i]+" | ";
		}
		Debug.Log("niz je : "+ispisi);
	}

	/// <summary>
	/// Per-mission data edited in the Inspector. tip_misije decides which counting method updates
	/// the mission, and Oruzje_za_tip_B is read only for Tip_B.
	/// </summary>
	[System.Serializable]
	public class Opisi_Misija{
		public string za_Inspector=string.Empty;
		public string Naslov_misije=string.Empty;
		public string opis_misije=string.Empty;
		public Tipovi_Misija tip_misije;
		public Oruzja_za_Tip_B Oruzje_za_tip_B;
		public int broj_u_xml_u_naslov;
		public int broj_u_xml_u_opis;
		/// <summary>
		/// Target count. A mission counts as complete once trenutno_ostvareno reaches it.
		/// </summary>
		public int broj_potrebno_za_ostvarenje;
		/// <summary>
		/// Set in the Inspector to pick the initial enabled missions, and set to true again on load
		/// for the three stored ones.
		/// </summary>
		public bool omogucena=false;
		public int trenutno_ostvareno;
		public bool one_time_misija;
		public int broj_dijamanata_za_skip;
		public Nagrade_za_misije Nagrade;
		
		public enum Tipovi_Misija{
			Tip_A,  // ubij 2500 zombija ("broj_u_xml_u_opis", "Screams");
			Tip_B,  // ubij 45 zombija rogatkom ("broj_u_xml_u_opis", rogatka, "Screams")
			Tip_C,  // oslobodi se 5 puta od zombija (ozivljavanjem)
			Tip_D,  // prikupi 5k novcica
			Tip_F,  // uradi upgrade na cevnom oruzju
			Tip_G,  // dostigni level 3
			Tip_I   // na hladnjacu dostigni legendary srce
		}
		
		/// <summary>
		/// The numeric value k of each weapon selects the pair of entries 2(k-1) and 2(k-1)+1 in
		/// rb_oruzja_za_tip_B. none (0) has no pair.
		/// </summary>
		public enum Oruzja_za_Tip_B{
			none,
			Desert_Eagle, 			// 1
			Torch_Sword,			// 2
			Lipstick,				// 3
			Slapping_Hand,			// 4
			Cat_Gun,				// 5
			Pillow_Killer,			// 6
			Shotgun,				// 7
			Unicorn_Rocket,			// 8
			Guitar_case_Gun,		// 9
			Sun,					// 10
			Swordfish,				// 11
			Cupid,					// 12
			Discoball,				// 13
			Deadly_Scythe,			// 14
			Vampire_mouth,			// 15
			SRIV_shotgun,			// 16
			Guillotine,				// 17
			Flame_thrower			// 18
		}
	}

	/// <summary>
	/// Reward amounts attached to a mission through its Nagrade field.
	/// </summary>
	[System.Serializable]
	public class Nagrade_za_misije{
		public int nagradni_dijamanti;
		public int nagradni_novcici;
		public int nagradna_srca;
		public int nagradni_xp;
	}

	/// <summary>
	/// Public static, so any script can set it. Izbroj_Smrt counts weapon 200 toward mission 10
	/// only while it is true.
	/// </summary>
	public static bool bool_misija_10=false;		// MISIJA 10 -- range finder can rule you // ubij 200 zeleno/zlatnim svim oruzjima
	/// <summary>
	/// Public static gate that Misija_I_rb_33 checks before counting.
	/// </summary>
	public static bool aktivan_led=false;			// misija 34,33
	/// <summary>
	/// Set by a weapon 128 or 206 kill, and cleared by a kill with any weapon other than 38 or 211.
	/// </summary>
	bool ubio_testerom=false;				// misija 19
}
