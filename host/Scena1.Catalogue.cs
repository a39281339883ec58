// Scene 1, the weapons catalogue under the Weapon tab: the five lists (SkrolInterfejs) with their
// cards, prices, upgrade prices, crafting timers and upgrade masks; the shared upgrade button; the
// first-use hints (Uputstvo_Za_Koriscenje_Oruzja_*); the crafting dialogs EkranAssemble (confirm)
// and EkranAssembling (countdown, skip for diamonds).
//
// A list's cards sit in rows of five on its "Skrol" (obj_koji_se_pomera), which the finger drags up and
// down. The list is scaled 4 times (a card is 2.5 x 1.5 of its units, 10 x 6 on the screen; a row 1.7 units,
// the step that SkrolInterfejs's scroll limits assume), so glob_skala_objekta_koji_se_pomera is 1/4.
// Card i is clickable_obj[i]: child 0 its look, child 1 its look in upgrade mode, then the picture
// (unlocked / locked), the upgrade picture (upgraded / not), the price, the upgrade price, the crafting
// timer and the upgrade mask, the same index in every array of the list.
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// The cards that are crafted from items, not bought: the slots that EkranAssemble and
		// EkranAssembling know (their 50 weapons, in order), per category.
		static readonly int[][] sklapaju =
		{
			new[] { 3, 5, 6, 9, 10, 11, 12, 17, 18 },
			new[] { 5, 7, 8, 9, 10, 11, 12, 13, 16, 17, 18, 20 },
			new[] { 2, 4, 5, 7, 9, 12, 13, 14, 17 },
			new[] { 0, 1, 3, 4, 6, 8, 10, 12, 13 },
			new[] { 0, 1, 2, 4, 6, 7, 9, 11, 14, 15, 17 },
		};
		// The values the inspector held: a weapon to buy costs 300 coins + 100 per slot; crafting costs
		// 1000 coins (the tutorial's price for the saw) and an hour; an upgrade 100 coins + 50 per slot.
		static int CenaOruzja(int k, int slot) { return sklapaju[k].Contains(slot) ? 1000 : 300 + 100 * slot; }
		static int CenaUpgradea(int slot) { return 100 + 50 * slot; }
		const float VremeSklapanja = 3600f;

		// What the other areas (the tutorial) hook on: the dialogs and the shared upgrade button.
		public static GameObject EkranAssemble, EkranAssembling, DugmeUpgrade;

		static partial void Catalogue()
		{
			var weapon = HUD.GetComponent<InterfejsKontroler>().holder_Weapon;
			// Upgrade mode: one button under the category tabs; only the shown list reads it.
			DugmeUpgrade = Scena.Button("dugme_upgrade", weapon.transform, -30f, -15f, -1f, 8f, 5f);
			var uputstva = UputstvaBuild();
			EkranAssembling = AssemblingBuild();
			EkranAssemble = AssembleBuild();
			for (int k = 0; k < 5; k++) ListaBuild(Katalog[k], k, uputstva[k]);
		}

		// ------------------------------------------------------------------ one category's list
		static void ListaBuild(SkrolInterfejs s, int k, GameObject uputstvo)
		{
			var lista = s.transform;
			lista.localPosition = new Vector3(6f, 9f, 0.5f);
			lista.localScale = new Vector3(4f, 4f, 1f);
			var skrol = Scena.Obj("Skrol", lista).transform;
			s.obj_koji_se_pomera = skrol;
			s.glob_skala_objekta_koji_se_pomera = 0.25f;
			s.dno = -1.6f;
			s.vrh = 6.5f;
			int n = s.niz_indekasa_oruzja.Length;
			s.broj_redova_oruzja = (n + 4) / 5;
			s.HolderiOruzja = new SkrolInterfejs.IndeksiOtkljucanostICena
			{
				holder_Sekirice = k == 0, holder_Puske = k == 1, holder_Dinamiti = k == 2, holder_Pesnice = k == 3, holder_Buzdovan = k == 4
			};
			s.cene_oruzja = Enumerable.Range(0, n).Select(i => CenaOruzja(k, i)).ToArray();
			s.cene_upgrade_a = Enumerable.Range(0, n).Select(CenaUpgradea).ToArray();
			s.bool_sklapaju_se = Enumerable.Range(0, n).Select(i => sklapaju[k].Contains(i)).ToArray();
			s.potrebno_vreme_za_sklapanje = s.bool_sklapaju_se.Select(b => b ? VremeSklapanja : 0f).ToArray();
			s.clickable_obj = new Transform[n];
			s.HolderiSliciceOruzja = new Transform[n];
			s.HolderiSliciceUpgradeaOruzja = new Transform[n];
			s.HolderiZaCene = new GameObject[n];
			s.HolderiZaCeneZaUpgrade = new GameObject[n];
			s.HolderiZaTajmere = new GameObject[n];
			s.maske_za_upgrade = new GameObject[n];
			s.cene_oruzja_txt = new TextMesh[n];
			s.cene_upgrade_a_txt = new TextMesh[n];
			for (int i = 0; i < n; i++) Kartica(s, skrol, i);
			s.dugme_upgrade = DugmeUpgrade.transform;
			s.KontrolerGlavniOruzja = GlavnaOruzja;
			s.KontrolerGlavniInterfejs = HUD;
			s.Assemble_dijalog = EkranAssemble;
			s.Assembling_dijalog = EkranAssembling;
			s.Misije_Glavna = Misije;
			s.KontrolerHealth = Health;
			s.Kontroler_zvuka = Zvuk;
			// Guns and Funny have no hint script: their field keeps a plain object (the message finds no receiver).
			if (uputstvo != null) s.Holder_Za_Uputstva_Za_Koriscenje = uputstvo;
		}

		// An object with two children: the first shown in one state, the second in the other.
		static Transform Dvojno(string ime, Transform parent, float x, float y, string prvo, string drugo)
		{
			var go = Scena.Obj(ime, parent, x, y, 0f);
			Scena.Obj(prvo, go.transform);
			Scena.Obj(drugo, go.transform, false);
			return go.transform;
		}

		// Card i: a clickable box with the weapon's name, in row i / 5, column i % 5.
		static void Kartica(SkrolInterfejs s, Transform skrol, int i)
		{
			var karta = Scena.Button("Kartica_" + i, skrol, -5.5f + 2.75f * (i % 5), -0.85f - 1.7f * (i / 5), 0f, 2.5f, 1.5f);
			karta.Add<TextMesh>().text = s.imena_oruzja[i];
			var t = karta.transform;
			Scena.Obj("Izgled", t);
			Scena.Obj("Izgled_Upgrade", t, false);
			s.clickable_obj[i] = t;
			s.HolderiSliciceOruzja[i] = Dvojno("Slicica", t, 0f, 0.2f, "Otkljucana", "Zakljucana");
			s.HolderiSliciceUpgradeaOruzja[i] = Dvojno("Slicica_Upgrade", t, 0.9f, 0.5f, "Upgradeovana", "Obicna");
			s.cene_oruzja_txt[i] = Scena.Text("Cena", t);
			s.HolderiZaCene[i] = s.cene_oruzja_txt[i].gameObject;
			s.cene_upgrade_a_txt[i] = Scena.Text("Cena_Upgrade", t);
			s.HolderiZaCeneZaUpgrade[i] = s.cene_upgrade_a_txt[i].gameObject;
			// The time left of a weapon being crafted (its first child shows it).
			var tajmer = Scena.Obj("Tajmer", t, false);
			Scena.EasyText("Vreme", tajmer.transform);
			var skripta = tajmer.Add<Skripta_za_interfejs_tajmere>();
			skripta.interfejs_skripta = s;
			skripta.indeks = i;
			s.HolderiZaTajmere[i] = tajmer;
			s.maske_za_upgrade[i] = Scena.Obj("Maska", t, false);
		}

		// ------------------------------------------------------------------ first-use hints
		// A hint holder: its script and its boards (each board's first child plays TablaTut), all hidden.
		static GameObject Uputstva(Transform koren, string ime, System.Type skripta, params string[] table)
		{
			var holder = Scena.Obj(ime, koren);
			var c = holder.AddComponent(skripta);
			foreach (var tabla in table)
			{
				var u = Scena.Obj(tabla, holder.transform, false);
				Scena.Obj("Tabla", u.transform).Add<Animation>().AddClip("TablaTut", 0.5f);
				Scena.Set(c, tabla, u);
			}
			return holder;
		}

		// The hint holders by category (Blades, Bombs, Everyday have one); each hides the others' boards.
		static GameObject[] UputstvaBuild()
		{
			var koren = Scena.Obj("Uputstva_Za_Koriscenje", UI.transform, 0f, 0f, -2f).transform;
			var blades = Uputstva(koren, "Uputstva_Blades", typeof(Uputstvo_Za_Koriscenje_Oruzja_Blades),
				"Uputstvo_1_noz", "Uputstvo_2_buzdovan", "Uputstvo_3_stun", "Uputstvo_4_suriken", "Uputstvo_5_bodljikava_motka");
			var bombs = Uputstva(koren, "Uputstva_Bombs", typeof(Uputstvo_Za_Koriscenje_Oruzja_Bombs),
				"Uputstvo_1_granata", "Uputstvo_2_mina", "Uputstvo_3_top", "Uputstvo_4_atomska", "Uputstvo_5_snowball", "Uputstvo_6_samanjac", "Uputstvo_7_c4");
			var everyday = Uputstva(koren, "Uputstva_Everyday", typeof(Uputstvo_Za_Koriscenje_Oruzja_Everyday),
				"Uputstvo_1_jastuk", "Uputstvo_2_karmini", "Uputstvo_3_pticica", "Uputstvo_4_aparat_zvake", "Uputstvo_5_bumerang",
				"Uputstvo_6_solarijum", "Uputstvo_7_cupcake", "Uputstvo_8_bokserska_rukavica");
			var sva = new[] { blades, bombs, everyday };
			foreach (var h in sva) Scena.Set(h.GetComponents<MonoBehaviour>()[0], "Ostali_holderi", sva.Where(o => o != h).ToArray());
			return new[] { blades, null, bombs, everyday, null };
		}

		// ------------------------------------------------------------------ crafting dialogs
		// Both over everything (the back key closes them); their plate takes the taps that miss their buttons.

		// EkranAssemble: the weapon, its three items (have / need, a check mark each) and its price;
		// Assemble when every item is there, otherwise Get it now (the missing items for diamonds).
		static GameObject AssembleBuild()
		{
			var d = Ekran(Scena.Dijalog("EkranAssemble", Dijalozi.transform, -6f, 71f, 40f));
			var t = d.transform;
			var e = d.Add<EkranAssemble>();
			e.dugme_back = Scena.Button("dugme_back", t, 22f, 12f, -1f, 4f, 4f).transform;
			e.dugme_assemble = Scena.Button("dugme_assemble", t, -8f, -12f, -1f, 12f, 4f).transform;
			e.dugme_skip = Scena.Button("dugme_skip", t, 8f, -12f, -1f, 12f, 4f).transform;
			e.naslov = Scena.EasyText("naslov", t, "Assemble");
			e.ime_oruzja = Scena.EasyText("ime_oruzja", t);
			e.slicica_oruzja = Scena.Slicice("slicica_oruzja", t, -14f, 2f, -0.5f, "Slicica_", 50);
			e.requirements = Scena.EasyText("requirements", t, "Requirements");
			var itemi = new[] { Scena.Obj("Item_1", t, 0f, 4f, -0.5f), Scena.Obj("Item_2", t, 0f, 0f, -0.5f), Scena.Obj("Item_3", t, 0f, -4f, -0.5f) };
			e.slicica_item_1 = Scena.Slicice("slicica_item_1", itemi[0].transform, 0f, 0f, -0.5f, "Slicica_", 20);
			e.slicica_item_2 = Scena.Slicice("slicica_item_2", itemi[1].transform, 0f, 0f, -0.5f, "Slicica_", 20);
			e.slicica_item_3 = Scena.Slicice("slicica_item_3", itemi[2].transform, 0f, 0f, -0.5f, "Slicica_", 20);
			e.text_koliko_od_koliko_item_1 = Scena.EasyText("koliko_od_koliko", itemi[0].transform);
			e.text_koliko_od_koliko_item_2 = Scena.EasyText("koliko_od_koliko", itemi[1].transform);
			e.text_koliko_od_koliko_item_3 = Scena.EasyText("koliko_od_koliko", itemi[2].transform);
			e.chekmarkovi = itemi.Select(i => Scena.Obj("chekmark", i.transform, false)).ToArray();
			e.Ekonomija = Scena.Obj("Ekonomija", t, 0f, -8f, -0.5f).transform;
			e.text_cena_oruzja_u_novcicima = Scena.EasyText("cena_u_novcicima", e.Ekonomija);
			e.get_it_now = Scena.EasyText("get_it_now", e.dugme_skip, "Get it now");
			e.text_cena_skipa = Scena.EasyText("cena_skipa", e.dugme_skip);
			e.objekti_za_dugme_skip = new[] { e.dugme_skip.gameObject };
			e.objekti_za_dugme_assemble = new[] { e.dugme_assemble.gameObject };
			e.Interfejs_kontroleri_oruzja = Katalog.Select(s => s.gameObject).ToArray();
			e.EkranAssembling = EkranAssembling;
			e.KontrolerInterfejsa = HUD;
			e.KontrolerHealth = Health;
			e.Tutorial_GO = Tutorial;
			e.Kontroler_zvuka = Zvuk;
			return d;
		}

		// EkranAssembling: the weapon being crafted, the time left, Finish now for diamonds.
		static GameObject AssemblingBuild()
		{
			var d = Ekran(Scena.Dijalog("EkranAssembling", Dijalozi.transform, -8f, 71f, 40f));
			var t = d.transform;
			var e = d.Add<EkranAssembling>();
			e.dugme_back = Scena.Button("dugme_back", t, 22f, 12f, -1f, 4f, 4f).transform;
			e.dugme_skip = Scena.Button("dugme_skip", t, 0f, -12f, -1f, 12f, 4f).transform;
			e.naslov = Scena.EasyText("naslov", t, "Assembling");
			e.ime_oruzja = Scena.EasyText("ime_oruzja", t);
			e.slicica_oruzja = Scena.Slicice("slicica_oruzja", t, -14f, 2f, -0.5f, "Slicica_", 50);
			e.assemblig_complete_in = Scena.EasyText("complete_in", t, "Complete in");
			e.tekst = Scena.EasyText("preostalo_vreme", t);
			e.finish_now = Scena.EasyText("finish_now", e.dugme_skip, "Finish now");
			e.cena_txt = Scena.EasyText("cena", e.dugme_skip);
			e.Skripte_Interfejs_oruzja = Katalog;
			e.KontrolerInterfejsa = HUD;
			e.KontrolerHealth = Health;
			e.Kontroler_zvuka = Zvuk;
			return d;
		}
	}
}
