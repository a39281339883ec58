// Missions: the badge on the HUD's Missions button (Misije_Glavna counts the missions done), the
// Missions dialog (EkranMissions) with its three slots, the spare slot and one card (SkriptaZaMisije)
// per mission of the list, and the two mission scripts on the holders that thrown ammo piles up in
// (Skripta_Za_Misiju_14 / _64).
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		static partial void Missions()
		{
			var misije = Misije.GetComponent<Misije_Glavna>();
			var ik = HUD.GetComponent<InterfejsKontroler>();
			// The tutorial hides and shows the Missions button (Tutorial.dugme_misije / Dugme_Missions).
			Scena.Shared(ik.dugme_Missions.gameObject, "dugme_misije", "Dugme_Missions");

			// The badge: how many missions were done since the dialog was last open.
			var bedz = Scena.Obj("Notification_badge", ik.dugme_Missions, 0.4f, 0.4f, -0.1f, false);
			var bedzTekst = Scena.EasyText("Broj", bedz.transform, "0");
			misije.Notification_badge = bedz;
			misije.broj_u_medjuvremenu_ostvarenih_misija = bedzTekst;

			// The dialog, 8 world units to its unit (EkranMissions puts the slots at y 1.74, 0.35, -1.05).
			var d = Ekran(Dijalog("EkranMissions", 8f, "Ekran_Missions", "Ekran_Misije", "Missions_dijalog", "Misije_Holder"));
			var t = d.transform;
			var e = d.Add<EkranMissions>();
			e.Glavna_Skripta_Za_Misije = misije;
			e.naslov = Natpisi(t, 2.5f, 0f, "Missions")[0];
			e.text_broj_ostvarenih_misija = Scena.Text("Ostvareno", Scena.Obj("Ostvarene", t, 0f, -2.1f, 0f).transform);
			e.dugme_back = Dugme("dugme_back", t, 4.1f, 2.2f, 0.6f, 0.6f);
			e.dugme_plus_dijamanti = Dugme("dugme_plus_dijamanti", t, -4.1f, 2.2f, 0.6f, 0.6f);
			e.dugme_plus_novcici = Dugme("dugme_plus_novcici", t, -4.1f, 1.4f, 0.6f, 0.6f);
			Scena.Obj("Plus", e.dugme_plus_dijamanti);
			Scena.Obj("Plus", e.dugme_plus_novcici);
			e.br_dijamanata = Scena.Text("br_dijamanata", Scena.Obj("Dijamanti", t, -3.4f, 2.2f, 0f).transform);
			e.br_novcica = Scena.Text("br_novcica", Scena.Obj("Novcici", t, -3.4f, 1.4f, 0f).transform);
			e.KontrolerInterfejsa = HUD;
			e.KontrolerHealth = Health;
			e.Tutorial_GO = Tutorial;
			e.Misije_Glavni_objekat = Misije;
			e.Leveli_Glavna = Leveli;
			e.Kontroler_zvuka = Zvuk;
			e.Notification_bedz = bedz;
			e.broj_txt_bedz = bedzTekst;

			// The three slots of the enabled missions and the spare one the next mission comes in by.
			var slotovi = Scena.Obj("Slotovi", t);
			e.slotovi_za_omogucene_misije = Enumerable.Range(0, 3).Select(i => Scena.Obj("Slot_" + i, slotovi.transform).transform).ToArray();
			e.slot_za_pomocnu_misiju = Scena.Obj("Slot_Pomocni", slotovi.transform, 0f, -200f, 0f).transform;
			// The cards wait in closed holders: all of them, and the done ones.
			e.HolderSveMisije = Scena.Obj("HolderSveMisije", t, false).transform;
			e.HolderOstvareneMisije = Scena.Obj("HolderOstvareneMisije", t, false).transform;
			e.misije = Enumerable.Range(0, misije.opisi.Length).Select(i => Karta(i, misije, e.HolderSveMisije)).ToArray();

			misije.Ekran_Misije = d;
			ik.Ekran_Missions = d;

			MisijeNaGomilama();
		}

		// One mission's card: child 0 its texts and rewards, child 1 its Skip / Collect button (the card's
		// collider sits over it: EkranMissions takes a hit on the card as a tap on that button).
		static Transform Karta(int indeks, Misije_Glavna misije, Transform holder)
		{
			var karta = Scena.Obj("Misija_" + (indeks + 1), holder);
			var kolajder = karta.Add<BoxCollider>();
			kolajder.center = new Vector3(2.3f, 0f, -0.25f);
			kolajder.size = new Vector3(1.1f, 0.9f, 0.5f);
			var s = karta.Add<SkriptaZaMisije>();
			s.indeks_misije = indeks;
			s.Skripta_Misije_Sve = misije;

			var sadrzaj = Scena.Obj("Sadrzaj", karta.transform);
			s.Naslov = Scena.EasyText("Naslov", sadrzaj.transform);
			s.Opis = Scena.EasyText("Opis", sadrzaj.transform);
			s.koliko_od_koliko = Scena.EasyText("Koliko_od_koliko", sadrzaj.transform);
			// The rewards' pictures, in the order SkriptaZaMisije counts them: diamonds, coins, hearts, XP.
			string[] nagrade = { "Dijamanti", "Novcici", "Srca", "XP" };
			var prva = Scena.Obj("Nagrada_1", sadrzaj.transform, 1f, 0.2f, 0f);
			var druga = Scena.Obj("Nagrada_2", sadrzaj.transform, 1f, -0.2f, 0f);
			s.slicica_nagrada_prvi_deo = nagrade.Select(n => Scena.Obj(n, prva.transform, false)).ToArray();
			s.slicica_nagrada_drugi_deo = nagrade.Select(n => Scena.Obj(n, druga.transform, false)).ToArray();
			s.nagrada_1 = Scena.Text("Kolicina", prva.transform);
			s.nagrada_2 = Scena.Text("Kolicina", druga.transform);

			var dugme = Scena.Obj("Dugme", karta.transform, 2.3f, 0f, 0f);
			s.Skip_dugme = Scena.Obj("Skip", dugme.transform);
			s.skip_tekst = Scena.EasyText("Tekst", s.Skip_dugme.transform);
			s.kolicina_za_skip = Scena.Text("Dijamanata", s.Skip_dugme.transform);
			s.Collect_dugme = Scena.Obj("Collect", dugme.transform, false);
			s.collect_tekst = Scena.EasyText("Tekst", s.Collect_dugme.transform);
			return karta.transform;
		}

		// Missions 14 and 64 count piles of thrown ammo: their scripts go on the object that holds the pile,
		// the parent of the ammo that reports settling (SetujGravitacijuNaObjektu_Dinamit: Za_Misije_pocni)
		// or being thrown (KontrolerOskariGremiji: Pocni), and the holder a placer drops that ammo into.
		static void MisijeNaGomilama()
		{
			foreach (var go in Engine.AllObjects())
			{
				foreach (var p in go.GetComponents<KontrolerSamoPostaviTestBombe>())
					foreach (var m in p.nizMunicije.Where(m => m != null))
						Gomila(m.gameObject, p.paterFamilias);
				Gomila(go, go.transform.parent);
			}
		}

		static void Gomila(GameObject municija, Transform holder)
		{
			if (holder == null) return;
			if (municija.GetComponent<SetujGravitacijuNaObjektu_Dinamit>() != null && holder.GetComponent<Skripta_Za_Misiju_14>() == null)
				holder.gameObject.Add<Skripta_Za_Misiju_14>().Misije_Glavna = Misije;
			if (municija.GetComponent<KontrolerOskariGremiji>() != null && holder.GetComponent<Skripta_Za_Misiju_64>() == null)
				holder.gameObject.Add<Skripta_Za_Misiju_64>().Misije_Glavna = Misije;
		}
	}
}
