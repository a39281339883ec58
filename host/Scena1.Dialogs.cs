// The dialogs of scene 1 under Scena1.Dijalozi, each closed at start: the daily bonus (EkranDailyBonus),
// the settings with sound, notifications and languages (EkranSettings), the request to rate the game
// (EkranPleaseRate), the choice between the cloud save and this device's progress (EkranCloudSave) and
// the exit question (EkranAreYouSureYouWantToExit), with the central objects' fields that open them.
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// A dialog of these (and the missions'): in front of the HUD, a dark backdrop behind its buttons,
		// known to inspector fields by imena.
		static GameObject Dijalog(string ime, float skala, params string[] imena)
		{
			var d = Scena.Shared(Scena.Dijalog(ime, Dijalozi.transform, -10f, 72f, 41f, "Zatamnjenje", 0.25f, skala), imena);
			d.Add<Animation>();
			return d;
		}

		// A button of a dialog, a little in front of the dialog's face.
		static Transform Dugme(string ime, Transform parent, float x, float y, float w, float h)
		{
			return Scena.Button(ime, parent, x, y, -0.25f, w, h).transform;
		}

		// The dialog's texts (EasyFontTextMesh), one under another.
		static EasyFontTextMesh[] Natpisi(Transform parent, float y, float korak, params string[] tekstovi)
		{
			return tekstovi.Select((t, i) => Scena.EasyText("Tekst_" + i, parent, t, 0f, y - korak * i)).ToArray();
		}

		static partial void Dialogs()
		{
			var komunikacija = Komunikacija.GetComponent<Komunikacija>();
			var ik = HUD.GetComponent<InterfejsKontroler>();

			// Daily bonus: the streak (tekstovi[1]) and its diamonds (tekstovi[6]); Agree adds them.
			var daily = Ekran(Dijalog("EkranDailyBonus", 1f, "Daily_Bonus_GO", "Daily_Bonus_Holder"));
			var db = daily.Add<EkranDailyBonus>();
			db.tekstovi = Natpisi(daily.transform, 12f, 3f, "Daily Bonus", "0", "days in a row", "Come back tomorrow", "for more", "You get", "0");
			db.dugme_Agree = Dugme("dugme_Agree", daily.transform, 0f, -12f, 10f, 4f);
			db.KontrolerHealth = Health;
			db.zvuk_bool = true;
			db.Kontroler_zvuka = Zvuk;
			komunikacija.Daily_Bonus_GO = daily;

			Settings(ik, komunikacija);

			// Rate: shown once after a death; Agree opens the store's rate page, Later (No) closes it.
			var rate = Ekran(Dijalog("EkranPleaseRate", 1f, "Rate_Dijalog", "Rate_Holder"));
			var pr = rate.Add<EkranPleaseRate>();
			pr.tekstovi = Natpisi(rate.transform, 10f, 4f, "Do you like the game?", "Please rate it");
			pr.dugme_Agree = Dugme("dugme_Agree", rate.transform, -8f, -8f, 10f, 4f);
			pr.dugme_No = Dugme("dugme_No", rate.transform, 8f, -8f, 10f, 4f);
			pr.zvuk_bool = true;
			pr.Kontroler_zvuka = Zvuk;
			KontrolerHealth.Rate_Dijalog = rate;

			// Cloud save: this device's progress on the left, the saved one on the right.
			var cloud = Ekran(CloudSaveDijalog());
			var cs = cloud.GetComponent<EkranCloudSave>();
			cs.Interfejs = HUD;
			cs.Kontroler_Health = Health;
			cs.zvuk_bool = true;
			cs.Kontroler_zvuka = Zvuk;
			komunikacija.Cloud_Save_Dijalog_Glavna_Scena = cloud;

			// Exit: the back key's last screen; Yes schedules the notifications and quits, No closes it.
			var izlaz = Dijalog("EkranAreYouSureYouWantToExit", 1f, "Exit_Holder");
			var ex = izlaz.Add<EkranAreYouSureYouWantToExit>();
			ex.tekstovi = Natpisi(izlaz.transform, 8f, 4f, "Are you sure you want to exit?");
			ex.dugme_Yes = Dugme("dugme_Yes", izlaz.transform, -8f, -6f, 10f, 4f);
			ex.dugme_No = Dugme("dugme_No", izlaz.transform, 8f, -6f, 10f, 4f);
			ex.KontrolerHealth = Health;
			ex.zvuk_bool = true;
			ex.Kontroler_zvuka = Zvuk;
			IzlazniEkran = izlaz;
		}

		// A switch of the settings: child 0 shows it off, child 1 on.
		static Transform Prekidac(string ime, Transform parent)
		{
			var d = Dugme(ime, parent, 0f, 0f, 1.6f, 1.4f);
			Scena.Obj("Iskljuceno", d, false);
			Scena.Obj("Ukljuceno", d);
			return d;
		}

		// Settings (4 world units to its unit: EkranSettings places the switches at y 1.55 under
		// Dugmici_Parent): sound, Kamcord, notifications, more games, restore; the four language flags
		// (Promeni_Jezik) with their masks, and the carousel of nine flags with its arrows ("zastava").
		static void Settings(InterfejsKontroler ik, Komunikacija komunikacija)
		{
			var d = Ekran(Dijalog("EkranSettings", 4f, "Ekran_Settings", "Settings_Dijalog", "Settings_Holder"));
			var s = d.Add<EkranSettings>();
			var t = d.transform;
			s.tekstovi_svi = Natpisi(t, 3.6f, 0.5f, "Settings");
			s.dugme_back = Dugme("dugme_back", t, 3.9f, 3.6f, 0.8f, 0.8f);
			s.Dugmici_Parent = Scena.Obj("Dugmici", t).transform;
			s.dugme_zvuk = Prekidac("dugme_zvuk", s.Dugmici_Parent);
			s.dugme_camcord = Prekidac("dugme_camcord", s.Dugmici_Parent);
			s.dugme_notif = Prekidac("dugme_notif", s.Dugmici_Parent);
			s.dugme_joypad = Prekidac("dugme_joypad", s.Dugmici_Parent);
			s.dugme_restore_purchase = Prekidac("dugme_restore_purchase", s.Dugmici_Parent);
			s.crtice = Enumerable.Range(0, 4).Select(i => Scena.Obj("Crtica_" + i, s.Dugmici_Parent).transform).ToArray();
			s.Kontroler_zvuka = Zvuk;
			s.Interfejs = HUD;
			s.Spisak_Tekstova = Tekstovi;

			// The languages: Engleski, Ruski, Srpski, Spanski, each flag with the mask that greys it.
			s.temp_tekstovi_bool = true;
			var jezici = Scena.Obj("Jezici", t, 0f, -1.6f, 0f);
			var zastave = new[] { "Engleski", "Ruski", "Srpski", "Spanski" }
				.Select((j, i) => Dugme("temp_dugme_" + j, jezici.transform, -3.3f + 2.2f * i, 0f, 0.9f, 0.6f)).ToArray();
			s.temp_dugme_engleski = zastave[0];
			s.temp_dugme_ruski = zastave[1];
			s.temp_dugme_srpski = zastave[2];
			s.temp_dugme_spanski = zastave[3];
			s.maske_za_temp_jezike = zastave.Select(z => Scena.Obj("Maska", z)).ToArray();
			var karusel = Scena.Obj("Zastave", t, 0f, -3.3f, 0f);
			s.zastavice = Enumerable.Range(0, 9).Select(i => Scena.Obj("Zastava_" + i, karusel.transform).transform).ToArray();
			s.dugme_levo = Dugme("dugme_levo", t, -3.6f, -3.3f, 0.8f, 0.8f);
			s.dugme_desno = Dugme("dugme_desno", t, 3.6f, -3.3f, 0.8f, 0.8f);

			ik.Ekran_Settings = d;
			komunikacija.Settings_Dijalog = d;
		}

		// The cloud-save dialog: tekstovi 6..10 this device's level, XP, coins, diamonds, hearts; 12..16
		// the same from the save; tapping a side selects it, Agree takes it.
		static GameObject CloudSaveDijalog()
		{
			var d = Dijalog("EkranCloudSave", 1f, "Cloud_Save_Dijalog_Glavna_Scena", "Cloud_Save_Holder");
			var c = d.Add<EkranCloudSave>();
			var t = d.transform;
			c.Dugme_Levo = Dugme("Dugme_Levo", t, -12f, -1f, 20f, 20f);
			c.Dugme_Desno = Dugme("Dugme_Desno", t, 12f, -1f, 20f, 20f);
			c.Selektovano_Levo = Scena.Obj("Selektovano", c.Dugme_Levo, false);
			c.Deselektovano_Levo = Scena.Obj("Deselektovano", c.Dugme_Levo);
			c.Selektovano_Desno = Scena.Obj("Selektovano", c.Dugme_Desno, false);
			c.Deselektovano_Desno = Scena.Obj("Deselektovano", c.Dugme_Desno);
			// tekstovi: 0..4 the names of the rows, 5 the title, 6..10 this device's values, 11 the question,
			// 12..16 the saved values.
			var redovi = Natpisi(Scena.Obj("Redovi", t, 0f, 0f, 0f).transform, 4f, 3f, "Level", "XP", "Coins", "Diamonds", "Hearts");
			var naslov = Natpisi(t, 17f, 2.5f, "Cloud save", "Which progress do you keep?");
			Natpisi(c.Dugme_Levo, 7f, 0f, "This device");
			Natpisi(c.Dugme_Desno, 7f, 0f, "Cloud");
			var levo = Natpisi(Scena.Obj("Vrednosti", c.Dugme_Levo, 4f, 0f, 0f).transform, 5f, 3f, "0", "0", "0", "0", "0");
			var desno = Natpisi(Scena.Obj("Vrednosti", c.Dugme_Desno, -4f, 0f, 0f).transform, 5f, 3f, "0", "0", "0", "0", "0");
			c.tekstovi = redovi.Concat(new[] { naslov[0] }).Concat(levo).Concat(new[] { naslov[1] }).Concat(desno).ToArray();
			c.dugme_Agree = Dugme("dugme_Agree", t, -8f, -15f, 10f, 4f);
			c.dugme_No = Dugme("dugme_No", t, 8f, -15f, 10f, 4f);
			return d;
		}
	}
}
