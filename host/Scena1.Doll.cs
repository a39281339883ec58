// Scene 1, the doll and the core loop: what KontrolerHealth needs beside the core (the flying coins,
// diamonds and dropped items with their pick-up scripts, the revive effect, the HUD's bonus bar and
// level), the level-up dialog (EkranYouReachedLevel) and the text refresh on resume
// (Za_Windows_text_refresh_na_resume).
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// The level-up dialog (Leveli_Glavna.Ekran_Reached_Level).
		public static GameObject EkranReachedLevel;

		// A pick-up pool under KontrolerHealth (the scripts send their message to tatko's parent):
		// inactive bodies with a collider, launched from the doll by KontrolerHealth.
		static Transform[] PickUpi(string bazen, string ime, int broj, float velicina, System.Action<GameObject, Transform> skripta)
		{
			var tatko = Scena.Obj(bazen, Health.transform);
			return Enumerable.Range(0, broj).Select(i =>
			{
				var go = Scena.Obj(ime + "_" + i, tatko.transform, false);
				Scena.Telo(go, velicina, velicina, 1f);
				Scena.Obj("Slika", go.transform);
				skripta(go, tatko.transform);
				return go.transform;
			}).ToArray();
		}

		static partial void Doll()
		{
			var kh = KontrolerHealth;
			var hud = HUD.transform;
			var brojevi = kh.zeleno.parent;
			// The HUD counters side by side: hearts, diamonds, coins; the health bar under them.
			kh.br_ozivljavanja_text.transform.parent.localPosition = new Vector3(-12f, 0f, 0f);
			kh.br_dijamanata_text.transform.parent.localPosition = new Vector3(-4f, 0f, 0f);
			kh.br_novcica_text.transform.parent.localPosition = new Vector3(4f, 0f, 0f);
			kh.zeleno.localPosition = new Vector3(-4f, -2f, 0f);
			// The coin bonus (upgraded weapons): its bar and "x2" text.
			var bonus = Scena.Obj("Bonus", brojevi, 12f, 0f, 0f);
			kh.bar_u_interfejsu = Scena.Obj("bar_u_interfejsu", bonus.transform).transform;
			kh.tekst_multi = Scena.EasyText("tekst_multi", bonus.transform);

			// Effects.
			kh.Efekat_Ozivljavanja = Scena.Bazen("Efekat_Ozivljavanja", Health.transform, 1.5f);
			var prate = Scena.Bazen("Zvezdice_Prate", Health.transform, 1f);
			var efekat = Scena.Bazen("Zvezdice_Efekat", Health.transform, 1f);
			var naKlik = Scena.Bazen("Partikli_Na_Klik", Health.transform, 1f);

			// Flying coins and diamonds (collected by holding the pointer over them) and dropped items
			// (collected on release over them; one child per item kind, 34 kinds).
			kh.niz_novcica = PickUpi("Bazen_Novcica", "Novcic", 20, 1.5f, (go, tatko) =>
			{
				var s = go.Add<SkriptaZaSkupljanjeNovcica>();
				s.novcici_u_interfejsu = kh.br_novcica_text.transform.parent;
				s.zvezdice_prate = prate;
				s.zvezdice_efekat = efekat;
				s.tatko = tatko;
			});
			kh.niz_dijamanata = PickUpi("Bazen_Dijamanata", "Dijamant", 20, 1.5f, (go, tatko) =>
			{
				var s = go.Add<SkriptaZaSkupljanjeDijamanata>();
				s.dijamanti_u_interfejsu = kh.br_dijamanata_text.transform.parent;
				s.zvezdice_prate = prate;
				s.zvezdice_efekat = efekat;
				s.tatko = tatko;
			});
			kh.niz_itema = PickUpi("Bazen_Itema", "Item", 3, 3f, (go, tatko) =>
			{
				go.transform.GetChild(0).name = "Item_Vrsta_0";
				for (int i = 1; i < 34; i++) Scena.Obj("Item_Vrsta_" + i, go.transform);
				var s = go.Add<SkriptaZaIteme>();
				s.partikli = Scena.Obj("partikli", go.transform, false);
				s.Partikli_Na_Klik = naKlik;
				s.KontrolerInterfejs = HUD;
				s.tatko = tatko;
			});
			kh.Tutorial_17_korak = Tutorial.transform.Find("Tutorial_Sedamnaesti_Korak").gameObject;

			// The level: its number and bar on the HUD, and the dialog every 5th level.
			var nivo = Scena.Obj("Nivo", hud, -24f, 13f, 0f);
			var leveli = Leveli.GetComponent<Leveli_Glavna>();
			leveli.text_nivo = Scena.Text("text_nivo", nivo.transform);
			leveli.lvl_bar_maska = Scena.Obj("lvl_bar_maska", nivo.transform).transform;
			leveli.Ekran_Reached_Level = EkranReachedLevel = ReachedLevel();

			// Resume: the texts that the Windows build redraws (Komunikacija.Obj_Za_Windows_text_refresh_na_resume).
			var komunikacija = Komunikacija.GetComponent<Komunikacija>();
			var refresh = Scena.Obj("Za_Windows_text_refresh_na_resume", Komunikacija.transform).Add<Za_Windows_text_refresh_na_resume>();
			komunikacija.Obj_Za_Windows_text_refresh_na_resume = refresh.gameObject;
			var ik = HUD.GetComponent<InterfejsKontroler>();
			refresh.tekstovi_na_glavnom_ekranu = new[] { kh.tekst_multi.transform };
			refresh.Oruzja_1_Holder = Katalog[0].gameObject;
			refresh.Oruzja_2_Holder = Katalog[1].gameObject;
			refresh.Oruzja_3_Holder = Katalog[2].gameObject;
			refresh.Oruzja_4_Holder = Katalog[3].gameObject;
			refresh.Oruzja_5_Holder = Katalog[4].gameObject;
			refresh.Diktatori_Holder = ik.holder_Celeb;
			refresh.World_Holder = ik.holder_World;
			refresh.Inventory_Holder = ik.holder_Inventory;
			refresh.Shop_Holder = ik.holder_Shop;
			refresh.Reached_Lvl_Holder = EkranReachedLevel;
			refresh.Tutorial_Holder = Tutorial;

		}

		// EkranYouReachedLevel: the level number and an Agree button; it arrives with a clip whose event
		// shows its effect, and leaves with DijalogReachedLvlOdlazi.
		static GameObject ReachedLevel()
		{
			var d = Ekran(Scena.Obj("EkranYouReachedLevel", Dijalozi.transform, 0f, 0f, -5f, false));
			var anim = d.Add<Animation>();
			anim.AddClip("DijalogReachedLvlDolazi", 0.5f).AddEvent(0.3f, "Aktiviraj_Efekat");
			anim.AddClip("DijalogReachedLvlOdlazi", 0.5f);
			var e = d.Add<EkranYouReachedLevel>();
			var tabla = Scena.Obj("Tabla", d.transform);
			e.tekstovi = new[] { Scena.EasyText("Nivo", tabla.transform), Scena.EasyText("You_Reached_Level", tabla.transform, "You reached level") };
			e.dugme_Agree = Scena.Button("dugme_Agree", tabla.transform, 0f, -8f, -1f, 6f, 2.5f).transform;
			e.Efekat_za_dijalog_reached_lvl = Scena.Bazen("Efekat_Reached_Lvl", d.transform, 1f);
			e.zvuk_bool = true;
			return d;
		}
	}
}
