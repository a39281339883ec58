// Scene 1, the tutorial's steps. Each step object that the core made under the Tutorial gets
// what its script places and shows: its board (Tabla, sliding in and out by its TablaTut clip), its
// arrow (Strelica) and its click guards (kolajderi_koji_brane_klikove), all placed from the HUD's
// diamonds counter (dijamanti_interfejs). The guards are the dark frames of the art around the spot a
// step points at; this layout is not the art's, so they carry no collider here. Then the HUD buttons
// that the Tutorial hides until their step, and the tutorial scripts on the two catalogue lists whose
// cards it watches: the bow's (Everyday, slot 5: chosen at step 3, upgraded at 14-15) and the saw's
// (Blades, slot 6: its crafting dialog at step 19).
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		static partial void TutorialSteps()
		{
			var t = Tutorial.GetComponent<Tutorial>();
			var ik = HUD.GetComponent<InterfejsKontroler>();
			// Hidden during the tutorial until their step: the menu button (one layout here, so the narrow
			// screens' second one is the same), the heart, the missions and the level.
			t.dugme_inventar = t.dugme_inventar_2 = ik.dugme_on.gameObject;
			t.dugme_ozivi = ik.dugme_Lives.gameObject;
			t.dugme_misije = ik.dugme_Missions.gameObject;
			t.Dugme_Missions = ik.dugme_Missions;
			t.dugme_level = Leveli.GetComponent<Leveli_Glavna>().text_nivo.transform.parent.gameObject;

			var dijamanti = KontrolerHealth.br_dijamanata_text.transform.parent;
			var skripte = koraci.Select(ime => Tutorial.transform.Find("Tutorial_" + ime).GetComponents<MonoBehaviour>()[0]).ToArray();
			foreach (var k in skripte) Korak(k, dijamanti);
			// Step 11 points where step 7 did; step 20 beside the crafting dialog.
			var sedmi = (Tutorial_Korak_7)skripte[6];
			var jedanaesti = (Tutorial_Korak_11)skripte[10];
			jedanaesti.kolajder_sedmog_koraka = sedmi.kolajderi_koji_brane_klikove[0];
			jedanaesti.stelica_sedmog_koraka = sedmi.Strelica;
			((Tutorial_Korak_20)skripte[19]).Assemble_dijalog = EkranAssemble.transform;

			// The bow's card (Everyday list, slot 5: weapon 87, upgraded 223) and the shared upgrade button.
			var lista = Katalog[3];
			var luk = lista.gameObject.Add<Tutorial_Biranje_Oruzja>();
			luk.luk_i_strela = lista.clickable_obj[5];
			luk.Cena_Za_Luk_I_Strelu = lista.HolderiZaCene[5];
			luk.Holder_Slicice_Luk_I_Strela = lista.HolderiSliciceOruzja[5];
			luk.Holder_Slicice_Upgrade_Luk_I_Strela = lista.HolderiSliciceUpgradeaOruzja[5];
			luk.Holder_Za_Cenu_Upgrade = lista.HolderiZaCeneZaUpgrade[5];
			luk.maske_za_upgrade = lista.maske_za_upgrade;
			luk.upgrade_dugme = DugmeUpgrade.transform;
			luk.KontrolerGlavniOruzja = GlavnaOruzja;
			luk.KontrolerGlavniInterfejs = HUD;
			luk.Tutorial_GO = Tutorial;
			luk.Misije_Glavna = Misije;
			luk.KontrolerHealth = Health;
			luk.Kontroler_zvuka = Zvuk;
			luk.zvuk_klik = true;

			// The saw's card (Blades list, slot 6: weapon 127), which opens the crafting dialog.
			lista = Katalog[0];
			var testera = lista.gameObject.Add<Tutorial_Biranje_Oruzja_Sekirce>();
			testera.testera = lista.clickable_obj[6];
			testera.maske_za_upgrade = lista.maske_za_upgrade;
			testera.Assemble_Dijalog = EkranAssemble;
			testera.Tutorial_GO = Tutorial;
			testera.Kontroler_zvuka = Zvuk;
			testera.zvuk_klik = true;
		}

		// One step: its board (with a text where the step writes its praise; step 18's board slides by its
		// first child), its arrow (its picture the first child), its guards (two where the step moves the
		// second aside) and the dialog it is placed by.
		static void Korak(MonoBehaviour k, Transform dijamanti)
		{
			var t = k.transform;
			Scena.Set(k, "dijamanti_interfejs", dijamanti);
			var tabla = Scena.Obj("Tabla", t);
			if (k is Tutorial_Korak_18) Scena.Obj("Tabla_Slika", tabla.transform).Add<Animation>().AddClip("TablaTut2", 0.5f);
			else tabla.Add<Animation>().AddClip("TablaTut", 0.5f);
			Scena.Set(k, "Tabla", tabla.transform);
			if (Ima(k, "tekst")) Scena.Set(k, "tekst", Scena.EasyText("Tekst", tabla.transform));
			if (Ima(k, "Strelica"))
			{
				var strelica = Scena.Obj("Strelica", t);
				Scena.Obj("Slika", strelica.transform);
				Scena.Set(k, "Strelica", strelica.transform);
			}
			int kolajdera = k is Tutorial_Korak_4 || k is Tutorial_Korak_17 ? 2 : 1;
			Scena.Set(k, "kolajderi_koji_brane_klikove", Enumerable.Range(0, kolajdera).Select(i => Scena.Obj("Kolajder_" + i, t).transform).ToArray());
			if (Ima(k, "Missions_dijalog")) Scena.Set(k, "Missions_dijalog", Misije.GetComponent<Misije_Glavna>().Ekran_Misije.transform);
		}

		static bool Ima(MonoBehaviour k, string polje) { return k.GetType().GetField(polje) != null; }
	}
}
