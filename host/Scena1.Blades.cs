// Scene 1, weapons part 2: blades and melee, thrown weapons and traps. Each row of the weapon table
// (Host.Oruzja) whose family is one of these gets its normal and its upgraded rig: the rig's controller
// and the objects it places, holds, throws or drops. A sword dropped by KontrolerMotke and a mace placed
// by KontrolerSamoPostavi lie in holders of their own outside the rigs ("Aktivna_Oruzja"): they stay in
// the room when another weapon is chosen and go back to their rig after 180 s untouched.
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		static GameObject aktivnaOruzja;
		static PoolBoy bazenUdarci, bazenEksplozije;
		static MojDrag mojDrag;

		static partial void Blades()
		{
			aktivnaOruzja = Scena.Obj("Aktivna_Oruzja", GlavnaOruzja.transform);
			// The effect pools (sparks and blood of a hit, explosions) that the weapons activate.
			var bazeni = Scena.Obj("Bazeni_Blades", GlavnaOruzja.transform);
			bazenUdarci = Scena.Bazen("Bazen_Udarci", bazeni.transform, 1f);
			bazenEksplozije = Scena.Bazen("Bazen_Eksplozije", bazeni.transform, 1f);
			mojDrag = Kamera.GetComponent<MojDrag>();
			GameObject obicniBuzdovan = null;
			foreach (var o in Host.Oruzja.Sva)
				for (int u = 0; u < 2; u++)
				{
					int i = u == 0 ? o.Indeks : o.IndeksUpgrade;
					var rig = Rig(i);
					bool upgrade = u == 1;
					switch (o.Porodica)
					{
						case "KontrolerMac": case "KontrolerSpikyRod": case "KontrolerVatreniMac": Motka(rig, i + 1, o.Porodica, upgrade); break;
						case "KontrolerSamoPostavi":
							if (o.Ime == "Mace") obicniBuzdovan = Buzdovan(rig, i + 1, upgrade, obicniBuzdovan);
							else Shurikeni(rig, i + 1);
							break;
						case "KontrolerTapHold": case "KontrolerTapHoldAim": TapHold(rig, i + 1, o.Ime, o.Porodica == "KontrolerTapHoldAim", upgrade); break;
						case "KontrolerTapHoldMecanim": TapHoldMecanim(rig, i + 1, o.Ime == "Slapping Hand"); break;
						case "KontrolerKamenjeLepeza": Lepeze(rig, i + 1, o.Ime == "Spears", upgrade); break;
						case "KontrolerBumerang": Bumerang(rig, i + 1, o.Ime == "Boomerang"); break;
						case "KontrolerKlopka": Klopka(rig, i + 1); break;
						case "KontrolerVilica": Vilica(rig, i + 1, o.Ime == "Vampire Mouth", upgrade); break;
						case "KontrolerGiljotina": Giljotina(rig, i + 1); break;
						case "KontrolerZombiRuka": ZombiRuka(rig, i + 1); break;
						case "KontrolerTrampolina": Trampolina(rig, i + 1, upgrade); break;
					}
				}
		}

		// ------------------------------------------------------------------ kit
		static AnimationState Klip(GameObject go, string ime, float duzina, bool petlja = false)
		{
			var anim = go.GetComponent<Animation>() ?? go.Add<Animation>();
			var s = anim.AddClip(ime, duzina);
			if (petlja) s.wrapMode = WrapMode.Loop;
			return s;
		}

		// Ten alternating times (the first animation's, then the second's) of an armature's cycle.
		static float[] Trajanja(float prva, float druga) { return Enumerable.Range(0, 10).Select(k => k % 2 == 0 ? prva : druga).ToArray(); }

		// ------------------------------------------------------------------ dragged weapons
		// Swords and the spiky rod: KontrolerMotke drops the sword where the background is tapped into a
		// holder of its own (MotkuVratiParentu puts it back); the player drags the sword itself. The torch
		// sword (KontrolerVatreniMac) takes no part in dropping or putting back: it lies in its rig, dragged,
		// kept on the screen by DrziMotkuUnutra.
		static void Motka(GameObject rig, int rb, string porodica, bool upgrade)
		{
			bool vatreni = porodica == "KontrolerVatreniMac", bodljikava = porodica == "KontrolerSpikyRod";
			var motka = Scena.Telo(Scena.Obj("Motka", rig.transform, vatreni ? -25f : 200f, vatreni ? -12f : 200f, 0f), 1.2f, 12f, 2f, !vatreni);
			motka.tag = "oruzje";
			if (vatreni)
			{
				var vm = motka.Add<KontrolerVatreniMac>();
				vm.vatrenimac = true;
				vm.globalVatra = Scena.Obj("Vatra", motka.transform, 0f, 0.5f, 0f).transform;
				// Its ends stay on the screen while it follows the finger.
				var drzi = motka.Add<DrziMotkuUnutra>();
				drzi.paterfamilias = rig.transform;
				drzi.Ivice = new[] { Scena.Obj("Ivica_Gore", motka.transform, 0f, 6f, 0f).transform, Scena.Obj("Ivica_Dole", motka.transform, 0f, -6f, 0f).transform };
				if (rb == 122) mojDrag.VatreniMac = motka.transform;
				return;
			}
			var holder = Scena.Obj("Motka_" + rb, aktivnaOruzja.transform);
			holder.Add<MotkuVratiParentu>().parent_za_motku = rig.transform;
			var km = rig.Add<KontrolerMotke>();
			km.Motka = motka;
			km.holderZaAktivnuMotku = holder.transform;
			// The nails (thorns) that fly off a sword still held 5 s (6 s for the rod) after a hit.
			var ekseri = Scena.Obj("Ekseri", motka.transform);
			int n = bodljikava ? 28 : upgrade ? 8 : 0;
			for (int k = 0; k < n; k++)
			{
				var e = Scena.Telo(Scena.Obj("Ekser_" + k, ekseri.transform, k % 2 == 0 ? -0.6f : 0.6f, -5.5f + 11f * k / n, 0f), 0.3f, 1f, 2f, true);
				e.GetComponent<Collider>().enabled = false;
				e.transform.localRotation = Quaternion.Euler(0f, 0f, k % 2 == 0 ? 90f : -90f);
			}
			if (bodljikava)
			{
				var s = motka.Add<KontrolerSpikyRod>();
				s.r_b_oruzja = rb;
				s.pater_familias = holder.transform;
				s.holderEkseri = ekseri.transform;
				s.mocuga_sa_ekseri = true;
				s.zvuk_udarca = true;
				s.zvuk_lansiranja_eksera = true;
				return;
			}
			var m = motka.Add<KontrolerMac>();
			m.r_b_oruzja = rb;
			m.pater_familias = holder.transform;
			m.holderEkseri = ekseri.transform;
			m.mocuga_sa_ekseri = upgrade;
			m.zvuk_udarac = true;
			if (rb == 123) mojDrag.Mac = motka.transform;
		}

		// The mace: KontrolerSamoPostavi places it at the tapped x and a fixed height under its holder
		// (BuzdovanVratiParentu, DrziOruzjeUnutra); MojDrag drags it by the handle or a head. The upgraded
		// one has three heads, and placing it puts the normal one back.
		static GameObject Buzdovan(GameObject rig, int rb, bool upgrade, GameObject obicni)
		{
			var pater = Scena.Obj("Buzdovan_" + rb, aktivnaOruzja.transform);
			pater.Add<BuzdovanVratiParentu>().tatko = rig.transform;
			pater.Add<DrziOruzjeUnutra>();
			var buzdovan = Scena.Obj("Buzdovan", rig.transform, 200f, 200f, 0f, false);
			var delovi = Scena.Obj("Delovi", buzdovan.transform);
			var drska = Scena.Telo(Scena.Obj("Drska", delovi.transform, 0f, 0f, 0f), 1f, 4f, 2f, true);
			Scena.Telo(Scena.Obj("Lanac", delovi.transform, 0f, -3f, 0f), 0.5f, 2f, 2f, true);
			int glava = upgrade ? 3 : 1;
			var kugle = Enumerable.Range(1, glava).Select(k =>
			{
				var kugla = Scena.Telo(Scena.Obj(upgrade ? "Kugla_" + k : "Kugla", delovi.transform, 2f * (k - 1) - (glava - 1), -5.5f, 0f), 2f, 2f, 2f, true);
				var d = kugla.Add<KontrolerBuzdovanDamage>();
				d.r_b_oruzja = rb;
				d.zvuk_udarca = true;
				d.partikli_pool = bazenUdarci;
				return kugla.transform;
			}).ToArray();
			foreach (Transform t in delovi.transform) t.gameObject.tag = "oruzje";
			var sp = rig.Add<KontrolerSamoPostavi>();
			sp.paterFamilias = pater.transform;
			sp.nizMunicije = new[] { buzdovan.transform };
			sp.r_b_oruzja = rb;
			sp.postavlja_samo_po_x = true;
			sp.pozicija_po_y = 8f;
			sp.inicijalno_rotiraj = false;
			sp.pater_od_obicnog_buzdovana = obicni ?? pater;
			UHolder("holderSamoPostavi", rig);
			if (upgrade)
			{
				mojDrag.BuzdovanUpgrade1 = kugle[0];
				mojDrag.BuzdovanUpgrade2 = kugle[1];
				mojDrag.BuzdovanUpgrade3 = kugle[2];
				mojDrag.BuzdovanUpgradeDrska = drska.transform;
			}
			else
			{
				mojDrag.Buzdovan = kugle[0];
				mojDrag.BuzdovanDrska = drska.transform;
			}
			return pater;
		}

		// ------------------------------------------------------------------ thrown weapons
		// Axes, shuriken and samurai stars: KontrolerSamoPostavi places one where the background is
		// tapped; it flies at the doll every 3 s (KontrolerShurikeni) and goes back after its cycles.
		static void Shurikeni(GameObject rig, int rb)
		{
			var aktivne = Scena.Obj("Aktivne", rig.transform);
			var sp = rig.Add<KontrolerSamoPostavi>();
			sp.paterFamilias = aktivne.transform;
			sp.r_b_oruzja = rb;
			sp.nizMunicije = Enumerable.Range(0, 5).Select(k =>
			{
				var z = Scena.Telo(Scena.Obj("Zvezda_" + k, rig.transform, 200f, 200f, 0f, false), 1.5f, 1.5f, 2f, true);
				var s = z.Add<KontrolerShurikeni>();
				s.tatko = rig.transform;
				s.r_b_oruzja = rb;
				s.zvuk_bacanja = true;
				s.emituj_partikle_na_udar_u_lika = true;
				s.Eksplozije_Partikli = bazenUdarci;
				return z.transform;
			}).ToArray();
			UHolder("holderSamoPostavi", rig);
			UHolder("holderShurikeni", rig);
		}

		// Fans and spears: tap to set one, release to throw it at the doll (or swipe to aim). The
		// upgraded fan's sixth fan flies apart in blades; the upgraded spears' sixth is thrown as three.
		static void Lepeze(GameObject rig, int rb, bool koplja, bool upgrade)
		{
			var municija = Scena.Obj("Municija", rig.transform);
			var aktivne = Scena.Obj("Aktivne", rig.transform);
			var pozadina = Scena.Obj("LepezaPozadina", municija.transform, false);
			var k = rig.Add<KontrolerKamenjeLepeza>();
			k.paterFamilias = aktivne.transform;
			k.r_b_oruzja = rb;
			k.zvuk_bacanja = true;
			k.bool_podesiugao = koplja;
			k.upgradeovana = upgrade && !koplja;
			k.bool_upgradeovano_koplje = upgrade && koplja;
			k.nizLepeza = Enumerable.Range(0, koplja ? 8 : 6).Select(j =>
			{
				bool rasturena = k.upgradeovana && j == 5;
				var l = rasturena ? Scena.Obj("Lepeza_" + j, municija.transform, 200f, 200f, 0f, false)
					: Scena.Telo(Scena.Obj((koplja ? "Koplje_" : "Lepeza_") + j, municija.transform, 200f, 200f, 0f, false), koplja ? 6f : 2.5f, koplja ? 0.6f : 2.5f, 2f);
				var kl = l.Add<KontrolerLepeza>();
				kl.parent = municija.transform;
				kl.r_b_oruzja = rb;
				kl.zvuk_uboda = true;
				kl.LepezaPozadina = pozadina;
				Klip(l, "OkretanjeLepeza", 0.4f, true);
				if (rasturena)
				{
					kl.kolajderiNaDecu = true;
					Klip(l, "LepezaUpgradeNovo", 0.6f);
					for (int s = 0; s < 5; s++)
						Scena.Telo(Scena.Obj("Secivo_" + s, l.transform, 0f, 0f, 0f), 1f, 2.5f, 2f).Add<ProveriKolizijuSaLikomIJaviParentu>().tatko = l.transform;
				}
				if (k.bool_upgradeovano_koplje)
					foreach (var m in new[] { "Vrh", "Drska", "Pero", "Levo", "Desno" })
						Scena.Obj(m, l.transform, m == "Vrh" ? 3f : m == "Drska" ? -3f : 0f, m == "Levo" ? 1.5f : m == "Desno" ? -1.5f : 0f, 0f);
				return l.transform;
			}).ToArray();
			UHolder("holderiKlikAutoAimHoldAim", rig);
		}

		// Boomerangs: tap to set one, release to throw it at the doll; the blade boomerang
		// (KontrolerBumerangAmmo) bursts on contact or after 3 s, the everyday one (KontrolerBumerangAmmo12)
		// flies an ellipse and explodes on contact.
		static void Bumerang(GameObject rig, int rb, bool eksplozivni)
		{
			var municija = Scena.Obj("Municija", rig.transform);
			var k = rig.Add<KontrolerBumerang>();
			k.paterFamilias = Enumerable.Range(0, 3).Select(j => Scena.Obj("Osovina_" + j, rig.transform).transform).ToArray();
			k.nizLepeza = Enumerable.Range(0, 3).Select(j =>
			{
				var b = Scena.Telo(Scena.Obj("Bumerang_" + j, municija.transform, 200f, 200f, 0f, false), 2f, 2f, 2f);
				if (eksplozivni)
				{
					var a = b.Add<KontrolerBumerangAmmo12>();
					a.tatko = municija.transform;
					a.r_b_oruzja = rb;
					a.BazenEksplozije = bazenEksplozije;
					a.zvuk_eksplozije = true;
					a.zvuk_letenja = true;
					a.ZvukLetenja = Scena.Sound(Scena.Obj("ZvukLetenja", b.transform), 1f);
				}
				else
				{
					var a = b.Add<KontrolerBumerangAmmo>();
					a.tatko = municija.transform;
					a.BazenEksplozije = bazenUdarci;
				}
				return b.transform;
			}).ToArray();
			UHolder("holderiBumerang", rig);
		}

		// ------------------------------------------------------------------ held weapons
		// Hold to show the weapon under the finger (KontrolerTapHold, or KontrolerTapHoldAim that turns it
		// to the doll); the weapon's own script deals the damage on contact and runs its animations.
		static void TapHold(GameObject rig, int rb, string ime, bool aim, bool upgrade)
		{
			var oruzje = Scena.Telo(Scena.Obj(ime == "Knife" ? "Noz" : ime == "Drill" ? "Burgija" : ime == "Swordfish" ? "Sabljarka" : ime == "Giant Broom" ? "Metla"
				: ime == "Saw" ? "Testera" : ime == "Deadly Scythe" ? "Kosa" : "Rukavica", rig.transform, 200f, 200f, 0f, false), 3f, 8f, 2f, true);
			if (aim)
			{
				rig.Add<KontrolerTapHoldAim>().oruzje = oruzje;
				UHolder("holderiTapHoldAim", rig);
			}
			else
			{
				rig.Add<KontrolerTapHold>().oruzje = oruzje;
				UHolder("holderiTapHold", rig);
			}
			switch (ime)
			{
				case "Knife":
					// The light saber: lights up, cycles its clips, then throws a glowing ball.
					var sm = oruzje.Add<KontrolerSvetleciMac>();
					sm.r_b_oruzja = rb;
					sm.zvuk_udarca = true;
					sm.zvuk_paljenja = true;
					sm.ZvukPaljenja = Scena.Sound(Scena.Obj("ZvukPaljenja", oruzje.transform), 0.5f);
					sm.objekti_za_stare_animacije = new[] { Scena.Obj("Sjaj_0", oruzje.transform, false), Scena.Obj("Sjaj_1", oruzje.transform, false) };
					sm.Bazen_sa_svetlece_kugle = bazenEksplozije;
					Klip(oruzje, "SvetleciMac1", 0.5f);
					break;
				case "Drill": oruzje.Add<KontrolerRTestera>().r_b_oruzja = rb; break;
				case "Giant Broom": oruzje.Add<KontrolerPrateciMac>().r_b_oruzja = rb; break;
				case "Boxing Glove":
					var br = oruzje.Add<KontrolerBokserskaRukavica>();
					br.r_b_oruzja = rb;
					br.zvuk_kukavica = true;
					br.zvuk_udarac = true;
					br.ekplozija_pri_udaru = upgrade;
					br.Bazen_Partikli = bazenEksplozije;
					br.pozicija_udarca = Scena.Obj("Pesnica", oruzje.transform, 0f, 4f, 0f).transform;
					// Each punch allows one hit: the clip calls Dozvoli when the glove goes out.
					Klip(oruzje, "BokserskaRukavica", 0.8f).AddEvent(0.2f, "Dozvoli");
					break;
				default:
					// Swordfish, scythe and saw: an armature cycling two clips (normal, combo), the hit on the weapon.
					string a = ime == "Swordfish" ? "swordFish" : ime == "Saw" ? "testera" : "scythe";
					var tp = oruzje.Add<tempPomeranjeOruzja>();
					tp.r_b_oruzja = rb;
					tp.zvuk_udarca = true;
					tp.Zvuk_udarca_1 = Scena.Sound(Scena.Obj("ZvukUdarca", oruzje.transform), 0.4f);
					tp.partikli_na_udarac = true;
					tp.BazenPartikli_Levo = tp.BazenPartikli_Desno = bazenUdarci;
					if (ime == "Saw")
					{
						var mt = oruzje.Add<KontrolerMotornaTestera>();
						mt.trajanja_animacija = Trajanja(1f, 1.5f);
						mt.ime_animacije_1 = a + "Normal";
						mt.ime_animacije_2 = a + "Combo";
						mt.zvuk = true;
						mt.zvuk_motorne_testere = Scena.Sound(Scena.Obj("ZvukMotora", oruzje.transform), 3f);
					}
					else if (ime == "Swordfish")
					{
						var sf = oruzje.Add<KontrolerSwordfish>();
						sf.trajanja_animacija = Trajanja(1f, 1.5f);
						sf.ime_animacije_1 = a + "Normal";
						sf.ime_animacije_2 = a + "Combo";
					}
					else
					{
						var sc = oruzje.Add<KontrolerScythe>();
						sc.trajanja_animacija = Trajanja(1f, 1.5f);
						sc.ime_animacije_1 = a + "Normal";
						sc.ime_animacije_2 = a + "Combo";
					}
					// The swings' sounds come from the clips' events (ZvuciAnimOruzja).
					var za = oruzje.Add<ZvuciAnimOruzja>();
					za.zvuk_1 = za.zvuk_2 = true;
					za.Zvuk1 = Scena.Sound(Scena.Obj("Zvuk1", oruzje.transform), 0.4f);
					za.Zvuk2 = Scena.Sound(Scena.Obj("Zvuk2", oruzje.transform), 0.6f);
					Klip(oruzje, a + "Normal", 1f, true).AddEvent(0.3f, "Pusti_Zvuk_1");
					Klip(oruzje, a + "Combo", 1.5f, true).AddEvent(0.5f, "Pusti_Zvuk_2");
					break;
			}
		}

		// KontrolerTapHoldMecanim: the weapon's Animator (oruzje's child 0) plays the strike sequences; the
		// striking part tells the rig of a hit on the doll (DetektujUdaracNaLikaIJavi2, or ...IJaviObjektu
		// with its sound for the slapping hand). The Animator's clips, absent here, call OmoguciDamage at
		// each strike: the rig's own looping clip "Udarci" calls it on the controller at that pace.
		static void TapHoldMecanim(GameObject rig, int rb, bool ruka)
		{
			var oruzje = Scena.Obj(ruka ? "Ruka" : "Nebeski_Mac", rig.transform, 200f, 200f, 0f, false);
			var animirani = Scena.Obj("Animirani", oruzje.transform);
			animirani.Add<Animator>();
			var deo = Scena.Telo(Scena.Obj(ruka ? "Dlan" : "Secivo", animirani.transform, 0f, ruka ? 0f : 3f, 0f), ruka ? 3f : 1.2f, ruka ? 3f : 9f, 2f, true);
			if (ruka)
			{
				var d = deo.Add<DetektujUdaracNaLikaIJaviObjektu>();
				d.Objekat_Kome_se_Prijavljuje_Udarac = rig;
				d.zvuk_udarca = true;
				d.indeks_zvuka_udarca = 8;
				d.Objekat_kome_se_prijavljuje_zvuk = animirani;
				var za = animirani.Add<ZvuciAnimOruzja>();
				za.zvuk_8 = true;
				za.Zvuk8 = Scena.Sound(Scena.Obj("Zvuk8", animirani.transform), 0.3f);
			}
			else
			{
				var d = deo.Add<DetektujUdaracNaLikaIJavi2>();
				d.Objekat_Kome_se_Prijavljuje_Udarac = rig;
				d.partikli_na_udarac = true;
				d.BazenPartikli_Levo = d.BazenPartikli_Desno = bazenUdarci;
			}
			var k = rig.Add<KontrolerTapHoldMecanim>();
			k.oruzje = oruzje;
			k.r_b_oruzja = rb;
			k.zvuk_udarca = true;
			k.partikli_udarca = !ruka;
			k.BazenEksplozije = bazenEksplozije;
			k.vreme_omogucenog_udarca = 1f;
			k.realtime_rotacija_po_poziciji_lutke = true;
			k.animacije = new[] { 0.5f, 0.7f, 1f }.Select((t, j) => new KontrolerTapHoldMecanim.Animacije { ime_animacije = "Udarac" + (j + 1), vreme_animacije = t }).ToArray();
			k.sekvence = new[] { 4, 2, 1 }.Select((n, j) => new KontrolerTapHoldMecanim.Sekvenca { ime_kruga = "Krug" + (j + 1), indeks_animacije = j, broj_ponavljanja = n }).ToArray();
			Klip(rig, "Udarci", 0.5f, true).AddEvent(0.45f, "OmoguciDamage");
			UHolder("holderiTapHoldMecanim", rig);
		}

		// ------------------------------------------------------------------ traps
		// The bear trap, set where tapped (KontrolerPostaviILocirajLika): the doll's touch makes it jump
		// and close its jaws; a jaw's trigger (KontrolerKlopka1) on the doll is the bite.
		static void Klopka(GameObject rig, int rb)
		{
			var municija = Scena.Obj("Municija", rig.transform);
			var p = rig.Add<KontrolerPostaviILocirajLika>();
			p.paterFamilias = Scena.Obj("Aktivne", rig.transform).transform;
			p.nizMunicije = Enumerable.Range(0, 3).Select(j =>
			{
				var klopka = Scena.Telo(Scena.Obj("Klopka_" + j, municija.transform, 200f, 200f, 0f, false), 4f, 1.5f, 2f);
				klopka.tag = "oruzje";
				var k = klopka.Add<KontrolerKlopka>();
				k.tatko = municija.transform;
				k.r_b_oruzja = rb;
				k.zvuk_ugriza = true;
				k.bool_partikli_na_ugriz = true;
				k.Partikli_Ugriz = bazenUdarci;
				Klip(klopka, "KlopkaOtvori", 0.5f);
				var zubi = new[] { "D", "L" }.Select((s, c) =>
				{
					var celjust = Scena.Obj("Celjust_" + s, klopka.transform, c == 0 ? 1f : -1f, 0.5f, 0f);
					Klip(celjust, c == 0 ? "KlopkaKloc" : "KlopkaKloc1", 0.3f);
					var z = Scena.Obj("Zubi_" + s, celjust.transform, 0f, 1f, 0f);
					var b = z.Add<BoxCollider>();
					b.size = new Vector3(2f, 2f, 2f);
					b.isTrigger = true;
					return z.Add<KontrolerKlopka1>();
				}).ToArray();
				for (int c = 0; c < 2; c++)
				{
					zubi[c].leva = c == 1;
					zubi[c].dedaObj = klopka;
					zubi[c].drugapolovina = zubi[1 - c].gameObject;
				}
				return klopka.transform;
			}).ToArray();
			UHolder("holderiPostaviILocirajLika", rig);
		}

		// Jaws and the vampire mouth, set where tapped: they hop towards the doll and bite on contact;
		// the upgraded ones explode when they let go.
		static void Vilica(GameObject rig, int rb, bool vampirska, bool upgrade)
		{
			var p = rig.Add<KontrolerPostaviILocirajLika>();
			p.paterFamilias = rig.transform;
			p.nizMunicije = Enumerable.Range(0, 3).Select(j =>
			{
				var vilica = Scena.Telo(Scena.Obj("Vilica_" + j, rig.transform, 200f, 200f, 0f, false), 3f, 3f, 2f);
				var v = vilica.Add<KontrolerVilica>();
				v.tatko = rig.transform;
				v.r_b_oruzja = rb;
				v.zvuk_ugriza = v.zvuk_skoka = true;
				v.vampirska_usta = vampirska;
				v.Krv_Partikli = bazenUdarci;
				v.upgrade_ovane_vilice = upgrade;
				v.BazenEksplozije = bazenEksplozije;
				var usta = Scena.Obj("Usta", vilica.transform);
				Klip(usta, "Skakanje", 0.6f, true);
				Scena.Obj("Otvorena", usta.transform);
				Scena.Obj("Zatvorena", usta.transform, false);
				return vilica.transform;
			}).ToArray();
			UHolder("holderiPostaviILocirajLika", rig);
		}

		// Guillotines standing at three places of the room: a tap sets up the nearest for 8 s; the doll in
		// its frame (Giljotina_Detekcija) drops the blade (Giljotina_Sec), whose touch is the cut.
		static void Giljotina(GameObject rig, int rb)
		{
			var g = rig.Add<KontrolerGiljotina>();
			g.nizMunicije = new[] { -20f, 0f, 20f }.Select((x, j) =>
			{
				var giljotina = Scena.Obj("Giljotina_" + j, rig.transform, x, -6f, 0f, false);
				var vk = giljotina.Add<GiljotinaVremenskiKontroler>();
				var okvir = Scena.Obj("Okvir", giljotina.transform);
				Klip(okvir, "Giljotina_kloc", 0.3f);
				var secivo = Scena.Obj("Secivo_0", okvir.transform, 0f, 12f, 0f);
				Scena.Obj("Secivo_1", okvir.transform, 0f, 13f, 0f);
				var sec = Scena.Telo(Scena.Obj("Sec", secivo.transform, 0f, 0f, 0f), 6f, 1f, 2f, true);
				sec.tag = "oruzje";
				var s = sec.Add<Giljotina_Sec>();
				s.r_b_oruzja = rb;
				s.dragger_ = mojDrag;
				var detekcija = Scena.Obj("Detekcija", giljotina.transform, 0f, 4f, 0f);
				detekcija.Add<BoxCollider>().size = new Vector3(6f, 4f, 2f);
				s.detek = detekcija.Add<Giljotina_Detekcija>();
				s.detek.giljotina = s;
				vk.sekac = sec;
				return giljotina.transform;
			}).ToArray();
		}

		// Zombie hands rise from below the floor at the tapped x (KontrolerPostaviPozicijuPo_x); a hand
		// whose reach (detektor) holds the doll's head hurts it once and grabs it (KontrolerHvatacZombiRuka).
		static void ZombiRuka(GameObject rig, int rb)
		{
			var p = rig.Add<KontrolerPostaviPozicijuPo_x>();
			p.nizMunicije = Enumerable.Range(0, 3).Select(j =>
			{
				var ruka = Scena.Obj("ZombiRuka_" + j, rig.transform, 200f, 200f, 0f, false);
				var z = ruka.Add<KontrolerZombiRuka>();
				z.r_b_oruzja = rb;
				var animacija = Scena.Obj("Ruka", ruka.transform, 0f, 10f, 0f);
				Klip(animacija, "Hvatanje", 0.75f);
				z.Zombi_ruka = animacija.transform;
				z.detektor_za_lutku = Scena.Obj("Detektor", ruka.transform, 0f, 20f, 0f).transform;
				z.zvuk_zombija = true;
				z.ZvukZombija = Scena.Sound(Scena.Obj("ZvukZombija", ruka.transform), 1f);
				var hvatac = Scena.Telo(Scena.Obj("Hvatac", ruka.transform, 0f, 20f, 0f), 3f, 3f, 2f, true);
				hvatac.Add<SpringJoint>();
				hvatac.Add<KontrolerHvatacZombiRuka>();
				return ruka.transform;
			}).ToArray();
		}

		// Trampolines set on the floor at the tapped x: the doll landing on one is hurt and thrown up.
		static void Trampolina(GameObject rig, int rb, bool upgrade)
		{
			var p = rig.Add<KontrolerPostaviPozicijuPo_x>();
			p.nizMunicije = Enumerable.Range(0, 3).Select(j =>
			{
				var trampolina = Scena.Obj("Trampolina_" + j, rig.transform, 200f, 200f, 0f, false);
				var platno = Scena.Telo(Scena.Obj("Platno", trampolina.transform, 0f, 11f, 0f), 8f, 1f, 2f, true);
				var t = platno.Add<KontrolerTrampolina>();
				t.r_b_oruzja = rb;
				t.upgrade_ovana = upgrade;
				t.zvuk_lansiranja = true;
				t.BazenEksplozije = bazenUdarci;
				return trampolina.transform;
			}).ToArray();
		}
	}
}
