// Weapons, part 3: bombs and explosives. One builder per controller family of the weapon table
// (host/Oruzja.cs) makes the normal and the upgraded rig of each of its rows, with the ammo that its
// controller throws, places or spawns. Ammo waits inactive under its rig ("Municija", the ammo's
// tatko); in play it lives under its row's holder in "Bombe" (paterFamilias, the same for both rigs of
// a row, so that it stays when the weapon changes). Every blast shows through one effect pool.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// The blasts' effect pool.
		static PoolBoy bazenBombi;

		// The builder of each family: (rig, r_b_oruzja, upgraded, the row's holder, the row).
		static readonly Dictionary<string, Action<GameObject, int, bool, Transform, Oruzje>> bombeIEksplozivi =
			new Dictionary<string, Action<GameObject, int, bool, Transform, Oruzje>>
		{
			{ "KontrolerBombe", (rig, r, u, p, o) => BombeNaPotez(rig, r, p) },
			{ "KontrolerKamenje", (rig, r, u, p, o) => Kamenje(rig, r, u, p) },
			{ "KontrolerSamoPostaviTestBombe", (rig, r, u, p, o) => Granate(rig, r, p, o.Kategorija == 5) },
			{ "KontrolerOrigami", (rig, r, u, p, o) => Bacanje(rig, p, true, "Origami", (m, t) => Skripta<KontrolerOrigami>(m, r, t).ukljucenTajmer = true) },
			{ "KontrolerDumbbells", (rig, r, u, p, o) => Bacanje(rig, p, true, "Diskokugla", (m, t) =>
				{
					var d = Skripta<KontrolerDumbbells>(m, r, t);
					d.ukljucenTajmer = true;
					d.dzinovski = u;
				}) },
			{ "KontrolerOskariGremiji", (rig, r, u, p, o) => Bacanje(rig, p, true, "Vatromet", (m, t) =>
				{
					var g = Skripta<KontrolerOskariGremiji>(m, r, t);
					g.ukljucenTajmer = true;
					g.vremeEksplozija = 10f;
					g.Oscar_bool = !u;
				}) },
			{ "KontrolerArmadilo", (rig, r, u, p, o) => Bacanje(rig, p, true, "Armadilo", (m, t) =>
				{
					var a = Skripta<KontrolerArmadilo>(m, r, t);
					a.bool_samo_damage_bez_eksplozije_na_udarac = true;
					a.ukljucenTajmer = true;
					a.vremeEksplozija = 10f;
				}) },
			// The Molotov grabs itself when it comes (Podesavanja.postavibombucimkliknes), so the spawner does not.
			{ "KontrolerMolotovljev", (rig, r, u, p, o) => Bacanje(rig, p, false, "Molotov", (m, t) =>
				{
					var b = Skripta<KontrolerMolotovljev>(m, r, t);
					b.ukljucenTajmer = true;
					b.bool_obrtni_moment_kod_ispaljivanja = true;
				}) },
			{ "KontrolerPostaviILocirajLika", (rig, r, u, p, o) => Pingvini(rig, r, p) },
			{ "KontrolerSamoPostaviRaketa", (rig, r, u, p, o) => Rakete(rig, r, p) },
			{ "KontrolerSamoPostaviNuclear", (rig, r, u, p, o) => Atomske(rig, r, p) },
			{ "KontrolerPostaviPozicijuPo_x", (rig, r, u, p, o) => Mermeri(rig, r) },
			{ "KontrolerLandMineHolder", (rig, r, u, p, o) => Mine(rig, r, p) },
			{ "KontrolerPostaviDrona", (rig, r, u, p, o) => Dron(rig, r, p) },
			{ "KontrolerPticiceAirStrike", (rig, r, u, p, o) => Ptice(rig, r, u, p) },
			{ "KontrolerKatapult_Gadjanje", (rig, r, u, p, o) => Katapult(rig, r, u, p) },
			{ "KontrolerSamoPostaviZaTenk", (rig, r, u, p, o) => Tenk(rig, r, p) },
		};

		static partial void Bombs()
		{
			// Where ammo lives while in play: one holder per row.
			var bombe = Koren("Bombe");
			bazenBombi = Scena.Bazen("Bazen_Eksplozija", bombe.transform, Scena.Efekat("Eksplozija", 1f));
			bazenBombi.transform.localPosition = new Vector3(-200f, -200f, 0f);
			foreach (var o in Host.Oruzja.Sva.Where(x => bombeIEksplozivi.ContainsKey(x.Porodica)))
			{
				var pater = Scena.Obj("U_sceni_" + (o.Indeks + 1), bombe.transform).transform;
				bombeIEksplozivi[o.Porodica](Rig(o.Indeks), o.Indeks + 1, false, pater, o);
				bombeIEksplozivi[o.Porodica](Rig(o.IndeksUpgrade), o.IndeksUpgrade + 1, true, pater, o);
			}
		}

		// ------------------------------------------------------------------ what the bombs share
		// A script with the inspector values that the bombs' scripts share by name: its home (tatko),
		// the weapon's number, the blast pool, grabbing with the finger (dragger is the camera's
		// MojDrag), and every sound switch on.
		static T Skripta<T>(GameObject go, int r, Transform tatko) where T : MonoBehaviour
		{
			var s = go.Add<T>();
			foreach (var f in typeof(T).GetFields())
			{
				if (f.Name == "tatko" && tatko != null) f.SetValue(s, tatko);
				else if (f.Name == "r_b_oruzja") f.SetValue(s, r);
				else if (f.FieldType == typeof(PoolBoy)) f.SetValue(s, bazenBombi);
				else if (f.FieldType == typeof(bool) && (f.Name.StartsWith("zvuk") || f.Name == "bool_pokupi_draggerom")) f.SetValue(s, true);
			}
			return s;
		}

		// ------------------------------------------------------------------ swipe to throw
		// KontrolerBombe: a touch on the background puts a bomb there (Podesavanja.postavibombucimkliknes);
		// the bomb (KontrolerBombeSaDraggerom) goes off on a hard hit or after 3 s.
		static void BombeNaPotez(GameObject rig, int r, Transform pater)
		{
			var k = rig.Add<KontrolerBombe>();
			k.paterFamilias = pater;
			k.nizBombi = Scena.Municija(rig, "Bombica", 5, (m, t) => Skripta<KontrolerBombeSaDraggerom>(Scena.Telo(m, 2f, 2f, 2f), r, t).ukljucenTajmer = true);
		}

		// KontrolerKamenje: a swipe over the background throws a stone from where it ends, along it.
		static void Kamenje(GameObject rig, int r, bool u, Transform pater)
		{
			var k = rig.Add<KontrolerKamenje>();
			k.paterFamilias = pater;
			k.nizKamenja = Scena.Municija(rig, "Grudva", 5, (m, t) => Kamen(m, r, u, t));
		}

		// A stone (KontrolerKamenKatapult): hurts the doll when it hits fast; a glowing one (upgraded)
		// bursts on any hit.
		static void Kamen(GameObject m, int r, bool u, Transform tatko)
		{
			Skripta<KontrolerKamenKatapult>(Scena.Telo(m, 1.5f, 1.5f, 1.5f), r, tatko).bool_uzareno_kamenje = u;
		}

		// ------------------------------------------------------------------ grab and fling
		// KontrolerSamoPostaviTestBombe: a tap on the background brings the ammo there; with odmah it is
		// at once in the finger (MojDrag, Hvata_Bombu) and letting go throws it.
		static void Bacanje(GameObject rig, Transform pater, bool odmah, string ime, Action<GameObject, Transform> napravi)
		{
			var k = rig.Add<KontrolerSamoPostaviTestBombe>();
			k.paterFamilias = pater;
			k.bool_odmah_bacanje = odmah;
			k.nizMunicije = Scena.Municija(rig, ime, 5, (m, t) => napravi(Scena.Telo(m, 2f, 2f, 2f), t));
		}

		// The grenade (pin out after 1 s or on the throw, fuse 3 s, goes off on a hit over 100) and the
		// black dynamite (a fuse, settles under its own gravity: SetujGravitacijuNaObjektu_Dinamit).
		static void Granate(GameObject rig, int r, Transform pater, bool dinamit)
		{
			Bacanje(rig, pater, true, dinamit ? "Dinamit" : "Granata", (m, t) =>
			{
				var b = Skripta<KontrolerBombeSaDraggerom>(m, r, t);
				b.ukljucenTajmer = true;
				if (dinamit)
				{
					m.Add<SetujGravitacijuNaObjektu_Dinamit>();
					return;
				}
				b.bool_osigurac_za_granatu = true;
				var osigurac = Scena.Obj("Osigurac", m.transform, 0.5f, 1.2f, 0f, false);
				osigurac.Add<Rigidbody>().isKinematic = true;
				b.osigurac = osigurac.transform;
			});
		}

		// ------------------------------------------------------------------ place at the tap
		// KontrolerPostaviILocirajLika: a penguin comes where the background is tapped, walks to the doll
		// and, 20 units from it, throws a candy bomb every second (clip PingvinPucPuc, event IspaliBombonu).
		static void Pingvini(GameObject rig, int r, Transform pater)
		{
			var k = rig.Add<KontrolerPostaviILocirajLika>();
			k.paterFamilias = pater;
			// The penguins wait under the rig (tatko), where they find the doll (KontrolerPostaviILocirajLika.Ragdoll).
			k.nizMunicije = Scena.Municija(rig, "Pingvin", 3, (pingvin, t) =>
			{
				Scena.Telo(pingvin, 3f, 3f, 3f);
				var izgled = Scena.Obj("Izgled", pingvin.transform);
				var anim = izgled.Add<Animation>();
				anim.AddClip("PingvinKlajKlaj", 1f).wrapMode = WrapMode.Loop;
				anim.AddClip("PingvinPucPuc", 0.5f).AddEvent(0.3f, "IspaliBombonu");
				izgled.Add<KontrolerPingvinAnimacije>();
				var p = Skripta<KontrolerPingvin>(pingvin, r, t);
				p.tatko_za_metkovi_tj_bombone = pater;
				p.pozicija_na_koju_treba_da_se_postavi_metak = Scena.Obj("Kljun", pingvin.transform, 2f, 1f, 0f).transform;
				p.nizMunicije = Scena.Municija(pingvin, "Bombona", 3, (m, bt) => Skripta<KontrolerBombonePingvin>(Scena.Telo(m, 1f, 1f, 1f), r, bt));
			}, null);
			UHolder("holderiPostaviILocirajLika", rig);
		}

		// KontrolerSamoPostaviRaketa: the rocket comes through the tapped point, aimed at the far corner
		// (Raketa_postavljanje_i_usmeravanje); it flies (KontrolerRaketa) and goes off on a hit or after 4 s.
		static void Rakete(GameObject rig, int r, Transform pater)
		{
			var k = Skripta<KontrolerSamoPostaviRaketa>(rig, r, null);
			k.paterFamilias = pater;
			k.inicijalno_rotiraj = false;
			k.nizMunicije = Scena.Municija(rig, "Projektil", 3, (m, t) =>
			{
				Skripta<Raketa_postavljanje_i_usmeravanje>(m, r, t);
				Skripta<KontrolerRaketa>(Scena.Telo(Scena.Obj("Let", m.transform), 2f, 2f, 2f), r, t).brzina_kretanja = 10f;
			});
			UHolder("holderSamoPostaviRaketa", rig);
		}

		// KontrolerSamoPostaviNuclear: a warhead where the background is tapped and a second one a second
		// later; each sheds its five shells a second apart (KontrolerBojevaGlava) and goes off.
		static void Atomske(GameObject rig, int r, Transform pater)
		{
			var k = Skripta<KontrolerSamoPostaviNuclear>(rig, r, null);
			k.paterFamilias = pater;
			k.inicijalno_rotiraj = false;
			k.nizMunicije = Scena.Municija(rig, "Atomska", 3, (m, t) =>
			{
				Scena.Telo(m, 3f, 3f, 3f, true);
				Skripta<Atomska_postavljanje_i_usmeravanje>(m, r, t);
				var g = Skripta<KontrolerBojevaGlava>(m, r, t);
				// Shell 5 is child 0 (shown with the warhead), shells 4..1 open one by one.
				for (int s = 5; s >= 1; s--)
				{
					var sloj = Scena.Obj("Sloj_" + s, m.transform, s == 5);
					foreach (var strana in new[] { "levo", "desno" })
						Scena.Set(g, "b_glava_sloj_" + s + "_" + strana, Scena.Obj(strana, sloj.transform).Add<Rigidbody>().transform);
				}
				// The warhead's own backdrop, hidden when it comes (not the room's Pozadina).
				m.GetComponent<Atomska_postavljanje_i_usmeravanje>().pozadina = Scena.Obj("Nebo", m.transform);
			});
			UHolder("holderNuclear", rig);
		}

		// KontrolerPostaviPozicijuPo_x: a marble at the tapped x, from below the floor, under its own
		// gravity (SetujGravitacijuNaObjektu); its fuse (Dinamit_pukni_posle) blows after 5 s and sends
		// it back (PoolKapUMoru).
		static void Mermeri(GameObject rig, int r)
		{
			rig.Add<KontrolerPostaviPozicijuPo_x>().nizMunicije = Scena.Municija(rig, "Mermer", 5, (m, t) =>
			{
				m.Add<SphereCollider>();
				m.Add<Rigidbody>();
				m.Add<SetujGravitacijuNaObjektu>();
				var kap = m.Add<PoolKapUMoru>();
				kap.pool_iz_koga_potice = t;
				kap.osnovna_pozicija = t.position;
				kap.vreme_trajanja = 6f;
				var fitilj = Scena.Obj("Fitilj", m.transform);
				fitilj.Add<Animation>().AddClip("Fitilj", 5f);
				var d = Skripta<Dinamit_pukni_posle>(fitilj, r, t);
				d.animirani_transform = fitilj.transform;
				d.ime_animacije = "Fitilj";
				d.radius_sile_eksplozije = 20f;
				d.radijus_eksplozije = 30f;
				d.eksplozivna_sila_za_lutku = 100000f;
				d.eksplozivna_sila_za_ostalo = 50000f;
			});
		}

		// ------------------------------------------------------------------ mines
		// KontrolerLandMineHolder: five mines along the floor when the weapon is chosen; a tap on a mine's
		// flag arms it (KontrolerLandMineAmmo) and the next touch sets it off (KontrolerMinaOkidanje).
		static void Mine(GameObject rig, int r, Transform pater)
		{
			var k = rig.Add<KontrolerLandMineHolder>();
			k.paterFamilias = pater;
			// The mines wait under the rig (tatko), which lays them again when all have gone off.
			k.nizMunicije = Scena.Municija(rig, "LandMine", 5, (m, t) =>
			{
				m.transform.localPosition = new Vector3(0f, -18.5f, 0f);
				var a = Skripta<KontrolerLandMineAmmo>(m, r, t);
				a.Zastavica = Scena.Button("Zastavica", m.transform, 0f, 2f, 0f, 2f, 3f);
				a.Mina = Scena.Button("Mina", m.transform, 0f, 0f, 0f, 3f, 1f, false);
				Skripta<KontrolerMinaOkidanje>(a.Mina, r, null);
			}, null);
		}

		// ------------------------------------------------------------------ drone
		// KontrolerPostaviDrona: a tap on the background sends the drone in from the left; 1.5 s later its
		// two buttons show; held, they drive it (KontrolerDron), and near the doll it goes off after 3 s.
		static void Dron(GameObject rig, int r, Transform pater)
		{
			var k = rig.Add<KontrolerPostaviDrona>();
			k.pater_familias = pater;
			k.osnovna_pozicija = new Vector3(-48f, 2f, 0f);
			// Its buttons on the screen, under the camera.
			k.Levo_dugme = Scena.Button("Dron_levo", Kamera.transform, -31f, -16f, 20f, 4f, 4f, false);
			k.Desno_dugme = Scena.Button("Dron_desno", Kamera.transform, -25f, -16f, 20f, 4f, 4f, false);
			k.oruzje = Scena.Obj("Dron", rig.transform, false);
			var vozilo = Scena.Telo(Scena.Obj("Vozilo", k.oruzje.transform, 0f, -16.5f, 0f), 3f, 3f, 3f);
			vozilo.Add<Animation>().AddClip("Dron_tockovi", 1f).wrapMode = WrapMode.Loop;
			var d = Skripta<KontrolerDron>(vozilo, r, rig.transform);
			d.dugme_levo = k.Levo_dugme.transform;
			d.dugme_desno = k.Desno_dugme.transform;
			d.kriticna_razdaljina = 14f;
			UHolder("holderiDronC4", rig);
			UHolder("holderDron", vozilo);
		}

		// ------------------------------------------------------------------ airstrike
		// KontrolerPticiceAirStrike: a tap sends a bird across the top from one side (KontrolerPticica);
		// it drops one dropping (two when upgraded) on its way (KontrolerPticjeGovance).
		static void Ptice(GameObject rig, int r, bool u, Transform pater)
		{
			var k = rig.Add<KontrolerPticiceAirStrike>();
			k.paterFamilias = pater;
			k.nizMunicije = Scena.Municija(rig, "Ptica", 3, (m, t) =>
			{
				var p = Skripta<KontrolerPticica>(m, r, t);
				p.brzina = 12f;
				p.dva_govanceta = u;
				p.nizMunicije = Scena.Municija(m, "Govance", 2, (g, gt) => Skripta<KontrolerPticjeGovance>(Scena.Telo(g, 1f, 1f, 1f), r, gt));
			});
		}

		// ------------------------------------------------------------------ catapult
		// KontrolerKatapult_Gadjanje at the left: a tap plays its clip, whose event Izbaci throws a stone.
		static void Katapult(GameObject rig, int r, bool u, Transform pater)
		{
			rig.transform.localPosition = new Vector3(-28f, -15f, 0f);
			var anim = rig.Add<Animation>();
			anim.playAutomatically = false;
			anim.AddClip("Katapult_izbaci", 1f).AddEvent(0.5f, "Izbaci");
			var k = Skripta<KontrolerKatapult_Gadjanje>(rig, r, null);
			k.pater_familias = pater;
			k.lazni_kamen = Scena.Obj("LazniKamen", rig.transform, 3f, 5f, 0f).transform;
			k.niz = Scena.Municija(rig, "Kamen", 5, (m, t) => Kamen(m, r, u, t));
		}

		// ------------------------------------------------------------------ tank
		// KontrolerSamoPostaviZaTenk: the first tap brings the tank in (clip Dolazak, arrival sound:
		// Za_zvuke_dolaska_top_tenk); then taps aim its cannon (KontrolerCiljanje) and it fires cannonballs
		// (KontrolerMetka); after three it drives back out (KontrolerZaTatkaOdTenka).
		static void Tenk(GameObject rig, int r, Transform pater)
		{
			var k = Skripta<KontrolerSamoPostaviZaTenk>(rig, r, null);
			var put = Scena.Obj("Tenk_" + r, pater);
			var povratak = put.Add<KontrolerZaTatkaOdTenka>();
			povratak.tatko = rig.transform;
			povratak.ime_animacije = "Dolazak";
			k.pater_familias = put.transform;
			k.oruzje = Scena.Obj("Tenk", rig.transform, false);
			povratak.oruzje = k.oruzje.transform;
			k.oruzje.Add<Za_zvuke_dolaska_top_tenk>().zvuk_dolaska = Scena.Sound(k.oruzje, 2f);
			k.objekat_sa_skriptom_kontrole_zvuka = k.oruzje;
			var top = Scena.Obj("Top", k.oruzje.transform);
			top.Add<Animation>().AddClip("Dolazak", 1.5f);
			var c = Skripta<KontrolerCiljanje>(top, r, null);
			var pozadina = Enumerable.Range(0, Soba.transform.childCount).Select(i => Soba.transform.GetChild(i)).First(t => t.name == "Pozadina");
			c.kolajderiZaPucanje = new[] { pozadina };
			c.puska = Scena.Obj("Cev", top.transform, 3f, 3f, 0f);
			c.holderZaAktivnuPusku = put.transform;
			c.bool_eksplozija = true;
			c.maxMunicija = c.preostalaMunicija = 3;
			var djule = Scena.Telo(Scena.Obj("Djule", null), 1.5f, 1.5f, 1.5f);
			var m = Skripta<KontrolerMetka>(djule, r, null);
			m.bool_djule = m.bool_eksplozija_udara = true;
			c.pref_metak = Engine.MakePrefab(djule);
			var plamen = Scena.Obj("Plamen", null, false);
			plamen.Add<DestroyObjectTimed>().vreme_unistenja = 0.5f;
			c.pref_eksplozija = Engine.MakePrefab(plamen);
		}
	}
}
