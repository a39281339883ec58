// Scene 1, the game: the room, the dictator, the weapons holder, the central controllers, the HUD
// and the menu, built with the values the inspector held. Each area of the game adds its own
// objects in its own file (Scena1.*.cs) through the partial methods at the end.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Tip = Misije_Glavna.Opisi_Misija.Tipovi_Misija;

namespace Host
{
	public static partial class Scena1
	{
		// The objects that the areas' builders reach for.
		public static GameObject Kamera, UI, Dijalozi, Komunikacija, Zvuk, Health, GlavnaOruzja, Holder,
			Likovi, Soba, Patos, Plafon, Misije, Leveli, Tekstovi, Meni, HUD, Tutorial, Dragger;
		public static KontrolerHealth KontrolerHealth;
		static readonly Dictionary<string, List<GameObject>> holderi = new Dictionary<string, List<GameObject>>();
		static readonly List<GameObject> koreni = new List<GameObject>();
		static readonly List<GameObject> ekrani = new List<GameObject>();
		// The exit dialog: the last of the screens that the back key handles (Podesavanja.niz_ekrana).
		public static GameObject IzlazniEkran;

		// A dialog that the back key closes (Podesavanja sends it KlikNaDugmeBack while it is open).
		public static GameObject Ekran(GameObject dijalog) { ekrani.Add(dijalog); return dijalog; }

		// A weapon rig: the holder's child at that index (r_b_oruzja = index + 1).
		public static GameObject Rig(int indeks) { return Holder.transform.GetChild(indeks).gameObject; }

		// Hands a rig to KontrolerHealth's holder list of that name (PrijavljujeSeKarakter gives it the doll).
		public static void UHolder(string polje, GameObject rig)
		{
			List<GameObject> l;
			if (!holderi.TryGetValue(polje, out l)) holderi[polje] = l = new List<GameObject>();
			l.Add(rig);
		}

		static GameObject Koren(string ime, float x = 0f, float y = 0f, float z = 0f, bool aktivan = true)
		{
			var go = Scena.Obj(ime, null, x, y, z, aktivan);
			koreni.Add(go);
			return go;
		}

		public static void Build()
		{
			Scena.Begin();
			holderi.Clear();
			koreni.Clear();
			ekrani.Clear();

			// The camera rig: the camera shakes through its parent's clips; UI and dialogs hang under it.
			var kameraRig = Koren("KameraHolder");
			Kamera = Scena.Obj("Main Camera", kameraRig.transform, 0f, 0f, -150f);
			Kamera.tag = "MainCamera";
			Kamera.Add<Camera>().orthographicSize = 20f;
			UI = Scena.Obj("UI", Kamera.transform, 0f, 0f, 20f);
			Dijalozi = Scena.Obj("Dijalozi", UI.transform);
			Dragger = Scena.Obj("Dragger", Kamera.transform, 0f, 0f, 150f);
			Dragger.Add<Rigidbody>().isKinematic = true;
			Dragger.Add<SpringJoint>();

			Komunikacija = Scena.Shared(Koren("Komunikacija"));
			Komunikacija.Add<Komunikacija>();
			ZvukBuild();
			Health = Scena.Shared(Koren("KontrolerHealth"), "Kontroler_Health", "KontrolerHealth_obj", "Kontroler_Health_obj");
			KontrolerHealth = Health.Add<KontrolerHealth>();
			KontrolerHealth.rb_smrti_za_dobijanje_itema = new[] { 1, 3, 6, 10 };
			OruzjaBuild();
			SobaBuild();
			Misije = Scena.Shared(Koren("Misije_Glavna", 0f, 0f, 0f, false), "Misije_Glavni_Kontroler", "Misije");
			var misije = Misije.Add<Misije_Glavna>();
			misije.opisi = MisijeOpisi();
			Leveli = Scena.Shared(Koren("Leveli_Glavna"));
			Leveli.Add<Leveli_Glavna>();
			Tekstovi = Scena.Shared(Koren("Spisak_Tekstova"));
			InterfejsBuild();
			misije.interfejs_oruzja = KatalogBuild();
			LikoviBuild();
			Tutorial = Scena.Shared(Scena.Obj("Tutorial", UI.transform, false), "Tutorial_GO");
			TutorialBuild(Tutorial.Add<Tutorial>());
			var tekstovi = Tekstovi.Add<Spisak_Tekstova>();

			// The camera's scripts, once the objects they point at exist.
			Kamera.Add<PrilagodiKameru>().Soba = Soba;
			Kamera.GetComponent<PrilagodiKameru>().Interfejs = HUD;
			Kamera.Add<KameraEfekti>().Interfejs = Meni;
			var drag = Kamera.Add<MojDrag>();
			drag.dragger = Dragger;
			drag.forTouchScreen = true;

			var podesavanja = Koren("Podesavanja").Add<Podesavanja>();
			podesavanja.Interfejs = Meni;

			Oblasti();

			// The areas' lists, then the texts that Spisak_Tekstova fills, then the dialogs the back key closes.
			foreach (var h in holderi) Scena.Set(KontrolerHealth, h.Key, h.Value.ToArray());
			tekstovi.tekstovi = TekstoviZaPrevod();
			podesavanja.niz_ekrana = ekrani.Concat(new[] { IzlazniEkran }).ToArray();
			Scena.Finish(koreni.Concat(Engine.AllObjects().Where(g => g.transform.parent == null && Engine.IsPrefab(g))));
		}

		// ------------------------------------------------------------------ sounds
		static GameObject ZvukPool(string ime, Transform parent, int grupa, int zvukova, float duzina)
		{
			var pool = Scena.Obj(ime, parent);
			for (int g = 0; g < grupa; g++)
			{
				var gr = Scena.Obj(ime + "_" + g, pool.transform);
				for (int i = 0; i < zvukova; i++) Scena.Sound(Scena.Obj("Zvuk_" + i, gr.transform), duzina);
			}
			return pool;
		}

		static void ZvukBuild()
		{
			Zvuk = Scena.Shared(Koren("KontrolerZvuka"), "Kontroler_zvuka", "Kontroler_Zvuka");
			var z = Zvuk.Add<KontrolerZvuka>();
			var t = Zvuk.transform;
			z.pozadinske_obj = Enumerable.Range(0, 5).Select(i => Scena.Obj("Pozadinska_" + (i + 1), t, i == 0)).ToArray();
			z.pozadinske = z.pozadinske_obj.Select(o => Scena.Sound(o, 60f, true)).ToArray();
			z.zvuci_ouch = Enumerable.Range(0, 6).Select(i => Scena.Sound(Scena.Obj("Ouch_" + i, t), 0.6f)).ToArray();
			z.zvuci_puske = Enumerable.Range(0, 43).Select(i => Scena.Sound(Scena.Obj("Puska_" + i, t), 0.3f)).ToArray();
			z.zvuci_novcic_parent = ZvukPool("Novcici", t, 4, 5, 0.3f).transform;
			z.zvuci_eksplozija_parent = ZvukPool("Eksplozije", t, 23, 2, 1f).transform;
			z.zvuci_bacanja_parent = ZvukPool("Bacanja", t, 10, 2, 0.4f).transform;
			z.zvuci_ubadanja_parent = ZvukPool("Ubadanja", t, 11, 2, 0.4f).transform;
			z.zvuci_skokova_parent = ZvukPool("Skokovi", t, 1, 2, 0.4f).transform;
			var prdezi = Scena.Obj("Prdezi", t);
			for (int i = 0; i < 6; i++) Scena.Sound(Scena.Obj("Prdez_" + i, prdezi.transform), 1f);
			z.parent_poola_zvukova_prdeza = prdezi.transform;
		}

		// ------------------------------------------------------------------ weapons holder and table
		static void OruzjaBuild()
		{
			GlavnaOruzja = Scena.Shared(Koren("Kontroler0GlavniOruzja"), "KontrolerGlavniOruzja", "Oruzja_sve", "Kontroler_Glavni_Oruzja");
			var k = GlavnaOruzja.Add<Kontroler0GlavniOruzja>();
			Holder = Scena.Obj("OruzjaGlavniHolder", GlavnaOruzja.transform);
			k.OruzjaGlavniHolder = Holder.transform;
			for (int i = 0; i < 237; i++) Scena.Obj("Oruzje_" + (i + 1), Holder.transform, false);
			// The damage and coin table: the same plain values for every weapon.
			k.oruzja = Enumerable.Range(0, 237).Select(i => new Kontroler0GlavniOruzja.Damage_Mapa_Oruzja
			{
				redni_broj_oruzja = i + 1, ime_oruzja = "Oruzje " + (i + 1), kolicina_damage_a = 20,
				kolicina_novcica_1 = 2, kolicina_novcica_2 = 4
			}).ToArray();
			KontrolerHealth.Oruzja_sve = k;
		}

		// ------------------------------------------------------------------ the room
		static GameObject Zid(string ime, Transform parent, float x, float y, float w, float h)
		{
			var go = Scena.Obj(ime, parent, x, y, 0f);
			go.tag = "soba";
			go.Add<BoxCollider>().size = new Vector3(w, h, 1f);
			return go;
		}

		static void SobaBuild()
		{
			Soba = Koren("Soba");
			var zaSobu = Soba.Add<ZaSobu>();
			// ZaSobu.PrisrediSobu scales the floor to the screen's width and 3.3 high; the box is a unit.
			Patos = Scena.Shared(Zid("patos", Soba.transform, 0f, -20f, 1f, 1f), "Patos_obj");
			Patos.Add<ProveriKoliziju>();
			Plafon = Scena.Shared(Zid("plafon", Soba.transform, 0f, 20.5f, 1f, 1f));
			zaSobu.patos = Patos;
			zaSobu.plafon = Plafon;
			zaSobu.leviZid = Zid("LeviZid", Soba.transform, -36f, 0f, 1f, 60f);
			zaSobu.desniZid = Zid("DesniZid", Soba.transform, 36f, 0f, 1f, 60f);
			// The background: the large collider that weapons fire at (kolajderZaPucanje), behind the doll.
			var pozadina = Scena.Shared(Scena.Obj("Pozadina", Soba.transform, 0f, 0f, 40f), "kolajderZaPucanje");
			pozadina.Add<BoxCollider>().size = new Vector3(71f, 40f, 1f);
		}

		// ------------------------------------------------------------------ the dictators
		static readonly KontrolerLutke.Diktator[] diktatori = (KontrolerLutke.Diktator[])System.Enum.GetValues(typeof(KontrolerLutke.Diktator));

		static GameObject Deo(string ime, Transform parent, float x, float y, float w, float h, int indeks)
		{
			var go = Scena.Obj(ime, parent, x, y, 0f);
			go.tag = "lutka";
			Scena.Telo(go, w, h, 2f);
			go.Add<ConstantForce>().enabled = indeks == 4 || indeks == 5;
			var izgled = go.Add<SkriptaResetujIzgled>();
			var standardno = Scena.Obj("Standardno", go.transform);
			izgled.StandardnaDeca = standardno.transform;
			go.Add<SpriteRenderer>();
			return go;
		}

		// One dictator's prefab: child 0 the body's art, child 1 the doll with KontrolerLutke and its
		// parts, child 2 the speech bubbles (Start_Za_Likove's layout).
		static GameObject Lik(KontrolerLutke.Diktator d)
		{
			var lik = Scena.Obj("Lik_" + d, null, false);
			Scena.Obj("Telo", lik.transform);
			var lutka = Scena.Obj("Lutka", lik.transform);
			var oblacici = Scena.Obj("Oblacici", lik.transform);
			var kl = lutka.Add<KontrolerLutke>();
			kl.m_diktator = d;
			var delovi = new[]
			{
				Deo("Mglava", lutka.transform, 0f, -2f, 4f, 4f, 0),
				Deo("RukaL", lutka.transform, -3.5f, -7f, 1.5f, 5f, 1),
				Deo("RukaD", lutka.transform, 3.5f, -7f, 1.5f, 5f, 2),
				Deo("Telo", lutka.transform, 0f, -7f, 5f, 6f, 3),
				Deo("NogaL", lutka.transform, -1.5f, -13.5f, 2f, 7f, 4),
				Deo("NogaD", lutka.transform, 1.5f, -13.5f, 2f, 7f, 5),
			};
			delovi[0].Add<SkriptaZaGlavu>();
			kl.delovi = delovi.Select(g => g.transform).ToArray();
			kl.noge = new[] { Scena.Obj("StopaL", delovi[4].transform.GetChild(0), 0f, -3f, 0f), Scena.Obj("StopaD", delovi[5].transform.GetChild(0), 0f, -3f, 0f) }
				.Select(g => { g.Add<Rigidbody>(); return g.transform; }).ToArray();
			kl.elementi = delovi.Select(g => g.GetComponent<SpriteRenderer>()).ToArray();
			var glava = delovi[0].transform.GetChild(0);
			var oci = Scena.Obj("Oci", Scena.Obj("Lice", glava).transform);
			kl.Oci = Enumerable.Range(0, 4).Select(i => Scena.Obj("Oci_" + i, oci.transform, i == 0)).ToArray();
			kl.Ustanca = Enumerable.Range(0, 3).Select(i => Scena.Obj("Usta_" + i, glava, i == 0)).ToArray();
			var telo = delovi[3].transform.GetChild(0);
			kl.Majice = Enumerable.Range(0, 2).Select(i => Scena.Obj("Majica_" + i, telo, i == 0)).ToArray();
			kl.ModriceIOgrebotine = Enumerable.Range(0, 20).Select(i => Scena.Obj("Modrica_" + i, i % 2 == 0 ? telo : glava, false)).ToArray();
			kl.oprljotina = Scena.Obj("Oprljotina", telo, false);
			kl.oprljotina.Add<SpriteRenderer>();
			kl.pocetna_boja = Color.white;
			kl.krajnja_boja_crvenilo = Color.red;
			kl.krajnja_boja_plavo = Color.blue;
			kl.pocetna_boja_sprajt_oprljotine = new Color(1f, 1f, 1f, 0f);
			kl.krajnja_boja_sprajt_oprljotine = Color.white;
			kl.test_obj_za_proveru_ukrstenih_nogu_L = Scena.Obj("ProveraNogeL", lutka.transform).transform;
			kl.test_obj_za_proveru_ukrstenih_nogu_D = Scena.Obj("ProveraNogeD", lutka.transform).transform;
			kl.Led_prefab = Led;
			kl.niz_oblaka = Enumerable.Range(0, 5).Select(i =>
			{
				var o = Scena.Obj("Oblacic_" + i, oblacici.transform, false);
				o.Add<Skripta_Oblacic>().glava = delovi[0].transform;
				Scena.Obj("Oblak", o.transform);
				Scena.EasyText("Tekst", o.transform);
				return o;
			}).ToArray();
			return Engine.MakePrefab(lik);
		}

		// The ice block a frozen doll wears (KontrolerLutke.ZalediSe).
		public static GameObject Led;

		static void LikoviBuild()
		{
			Led = Engine.MakePrefab(Scena.Obj("Led", null, false));
			Led.Add<DestroyObjectTimed>().vreme_unistenja = 10f;
			Likovi = Koren("Start_Za_Likove");
			var s = Likovi.Add<Start_Za_Likove>();
			s.prefab_objekti = diktatori.Select(Lik).ToArray();
			s.Drager = Dragger;
			s.Kontroler_Health_obj = Health;
			s.Patos_obj = Patos;
			s.plafon = Plafon.transform;
		}

		// ------------------------------------------------------------------ HUD and menu
		static void InterfejsBuild()
		{
			// HUD: the always-shown part (SrediInterfejs lays it out and then shows the tutorial).
			HUD = Scena.Obj("Interfejs_Glavni", UI.transform);
			HUD.Add<SrediInterfejs>();
			var ik = HUD.Add<InterfejsKontroler>();
			Scena.Shared(HUD, "Interfejs_Kontroler", "KontrolerInterfejsa");
			// The menu panel that slides in (InterfejsKontroler._Interfejs), closed at start.
			Meni = Scena.Obj("Interfejs", HUD.transform, false);
			ik._Interfejs = Meni;
			var animirani = Scena.Obj("Animirani_deo_dijaloga", Meni.transform);
			ik.Animirani_deo_dijaloga = animirani.transform;
			// Missions, Lives, Settings sit in a row that SrediInterfejs and UkljuciInterfejs place.
			var red = Scena.Obj("Dugmici_Levo", HUD.transform, -24f, 17f, 0f);
			red.transform.localScale = new Vector3(2f, 2f, 1f);
			ik.dugme_Missions = Scena.Button("dugme_Missions", red.transform, 0f, 0f, 0f, 0.8f, 0.8f).transform;
			ik.dugme_Lives = Scena.Button("dugme_Lives", red.transform, 0f, 0f, 0f, 0.8f, 0.8f).transform;
			ik.dugme_settings = Scena.Button("dugme_settings", red.transform, 0f, 0f, 0f, 0.8f, 0.8f).transform;
			var sredi = HUD.GetComponent<SrediInterfejs>();
			sredi.dugme_Missions = ik.dugme_Missions;
			sredi.dugme_Lives = ik.dugme_Lives;
			sredi.dugme_Settings = ik.dugme_settings;
			// Kamcord and the fuel offer: SrediInterfejs places them in a holder of the corner, then moves them up into it.
			var ugao = Scena.Obj("Dugmici_Ugao", red.transform);
			sredi.dugme_Kamcord = Scena.Button("dugme_Kamcord", ugao.transform, 0f, 0f, 0f, 0.8f, 0.8f).transform;
			sredi.dugme_In_App_Fuel = Scena.Button("dugme_In_App_Fuel", ugao.transform, 0f, 0f, 0f, 0.8f, 0.8f).transform;
			ik.dugme_on = Scena.Button("dugme_on", HUD.transform, 30f, 17f, 0f, 2f, 2f).transform;
			ik.dugme_off = Scena.Button("dugme_off", Meni.transform, 30f, 17f, -1f, 2f, 2f).transform;
			ik.holder_Weapon = Scena.Obj("holder_Weapon", Meni.transform);
			ik.holder_Celeb = Scena.Obj("holder_Celeb", Meni.transform, false);
			ik.holder_World = Scena.Obj("holder_World", Meni.transform, false);
			ik.holder_Inventory = Scena.Obj("holder_Inventory", Meni.transform, false);
			ik.holder_Shop = Scena.Obj("holder_Shop", Meni.transform, false);
			// The HUD counters that KontrolerHealth writes.
			var brojevi = Scena.Obj("Brojevi", HUD.transform, 0f, 17f, 0f);
			KontrolerHealth.br_ozivljavanja_text = Scena.Text("br_ozivljavanja", Scena.Obj("Srca", brojevi.transform).transform);
			KontrolerHealth.br_dijamanata_text = Scena.Text("br_dijamanata", Scena.Obj("Dijamanti", brojevi.transform).transform);
			KontrolerHealth.br_novcica_text = Scena.Text("br_novcica", Scena.Obj("Novcici", brojevi.transform).transform);
			KontrolerHealth.zeleno = Scena.Obj("zeleno", brojevi.transform).transform;
		}

		// ------------------------------------------------------------------ the tutorial's steps
		static readonly string[] koraci = { "Pocetak", "Drugi_Korak", "Treci_Korak", "Cetvrti_Korak", "Peti_Korak", "Sesti_Korak",
			"Sedmi_Korak", "Osmi_Korak", "Deveti_Korak", "Deseti_Korak", "Jedanaesti_Korak", "Dvanaesti_Korak", "Trinaesti_Korak",
			"Cetrnaesti_Korak", "Petnaesti_Korak", "Sesnaesti_Korak", "Sedamnaesti_Korak", "Osamnaesti_Korak", "Devetnaesti_Korak", "Dvadeseti_Korak" };

		// Each step is an object of its own under the Tutorial, with its step's script (Tutorial_Pocetak,
		// Tutorial_Korak_2 .. Tutorial_Korak_20), shown when the tutorial reaches it.
		static void TutorialBuild(Tutorial t)
		{
			for (int i = 0; i < koraci.Length; i++)
			{
				string klasa = i == 0 ? "Tutorial_Pocetak" : "Tutorial_Korak_" + (i + 1);
				var korak = Scena.Obj("Tutorial_" + koraci[i], Tutorial.transform, false);
				korak.AddComponent(typeof(Tutorial).Assembly.GetType(klasa));
				Scena.Set(t, "Tutorial_" + koraci[i], korak);
			}
			// The skip button on its board (at the end the Tutorial hides the button's parent's parent).
			var skip = Scena.Obj("Tabla_Skip", Scena.Obj("Skip_Tutorial", Tutorial.transform).transform, 0f, -13.8f, 0f);
			t.Dugme_Skip_Tutorial = Scena.Button("Dugme_Skip_Tutorial", skip.transform, 0f, 0f, -3f, 8f, 2f).transform;
		}

		// ------------------------------------------------------------------ the weapons catalogue
		public static SkrolInterfejs[] Katalog;
		static readonly string[] kategorije = { "Sekirce", "Pistoljce", "Dinamit", "Pesnicka", "Buzda" };

		// One list per category under the Weapon tab, with the rigs its cards select (Host.Oruzja).
		static SkrolInterfejs[] KatalogBuild()
		{
			var weapon = HUD.GetComponent<InterfejsKontroler>().holder_Weapon;
			Katalog = new SkrolInterfejs[5];
			for (int k = 1; k <= 5; k++)
			{
				var lista = Scena.Obj("Holder_" + kategorije[k - 1], weapon.transform, k == 1);
				var skrol = lista.Add<SkrolInterfejs>();
				var oruzja = Host.Oruzja.Sva.Where(o => o.Kategorija == k).OrderBy(o => o.Mesto).ToArray();
				skrol.niz_indekasa_oruzja = oruzja.Select(o => o.Indeks).ToArray();
				skrol.niz_indekasa_upgradeovanih_oruzja = oruzja.Select(o => o.IndeksUpgrade).ToArray();
				skrol.imena_oruzja = oruzja.Select(o => o.Ime).ToArray();
				Katalog[k - 1] = skrol;
			}
			return Katalog;
		}

		// ------------------------------------------------------------------ data the inspector held
		// The mission list: plain missions that meet Misije_Glavna's rules (90 of them, exactly 7 Tip_F,
		// 5 Tip_G, the first 3 enabled: kill once, revive once, finish the tutorial). The missions that
		// Misije_Glavna counts by their index (Misija_I_rb_<index + 1>: the tutorial's end, weapon feats,
		// days in a row) are Tip_B with no weapon, counted there only; the other Tip_B name a weapon.
		static readonly int[] posebneMisije = { 2, 9, 10, 13, 16, 18, 32, 36, 41, 46, 51, 55, 56, 63, 65, 68, 74, 76, 79, 82, 87 };
		static readonly int[] misijeUpgrade = { 3, 4, 5, 6, 7, 8, 11 }, misijeNivoa = { 12, 14, 15, 17, 19 };

		static Misije_Glavna.Opisi_Misija[] MisijeOpisi()
		{
			var opisi = new List<Misije_Glavna.Opisi_Misija>();
			var ostale = new[] { Tip.Tip_A, Tip.Tip_B, Tip.Tip_C, Tip.Tip_D };
			for (int i = 0; i < 90; i++)
			{
				bool posebna = posebneMisije.Contains(i);
				var tip = i == 0 ? Tip.Tip_A : i == 1 ? Tip.Tip_C : posebna ? Tip.Tip_B : misijeUpgrade.Contains(i) ? Tip.Tip_F
					: misijeNivoa.Contains(i) ? Tip.Tip_G : ostale[i % 4];
				int potrebno = tip == Tip.Tip_D ? 100 * (1 + i / 3) : tip == Tip.Tip_F ? 1
					: tip == Tip.Tip_G ? 1 + System.Array.IndexOf(misijeNivoa, i) : tip == Tip.Tip_B ? 1 + i / 10 : 1 + i / 3;
				opisi.Add(new Misije_Glavna.Opisi_Misija
				{
					za_Inspector = "Misija " + i, Naslov_misije = "Mission " + (i + 1), opis_misije = tip + " " + potrebno,
					tip_misije = tip, Oruzje_za_tip_B = tip == Tip.Tip_B && !posebna ? (Misije_Glavna.Opisi_Misija.Oruzja_za_Tip_B)(1 + i / 4 % 18) : 0,
					broj_u_xml_u_naslov = 300 + i % 100, broj_u_xml_u_opis = 300 + i % 100,
					broj_potrebno_za_ostvarenje = potrebno, omogucena = i < 3, broj_dijamanata_za_skip = 10 + i,
					Nagrade = new Misije_Glavna.Nagrade_za_misije { nagradni_dijamanti = 5, nagradni_novcici = 100, nagradna_srca = 1, nagradni_xp = 10 }
				});
			}
			return opisi.ToArray();
		}

		// The texts that change with the language: one EasyFontTextMesh per sentence index.
		static Spisak_Tekstova.Tekstovi[] TekstoviZaPrevod()
		{
			var holder = Scena.Obj("Tekstovi", Tekstovi.transform);
			return Enumerable.Range(0, 239).Select(i => new Spisak_Tekstova.Tekstovi
			{
				easy_font_text = Scena.EasyText("Tekst_" + i, holder.transform), redni_broj_u_xml_u = i
			}).ToArray();
		}

		// What each area of the game adds to the scene.
		static void Oblasti()
		{
			Doll();
			Guns();
			Blades();
			Bombs();
			Everyday();
			Menu();
			Catalogue();
			Celeb();
			World();
			Inventory();
			Shop();
			Missions();
			Dialogs();
			TutorialSteps();
		}

		static partial void Doll();
		static partial void Guns();
		static partial void Blades();
		static partial void Bombs();
		static partial void Everyday();
		static partial void Menu();
		static partial void Catalogue();
		static partial void Celeb();
		static partial void World();
		static partial void Inventory();
		static partial void Shop();
		static partial void Missions();
		static partial void Dialogs();
		static partial void TutorialSteps();
	}
}
