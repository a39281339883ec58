// Scene 1, weapons part 1: guns, bows, turrets and their bullets. Every catalogue row (Host.Oruzja)
// of these families gets its normal and its upgraded rig under OruzjaGlavniHolder, with what the
// rig's controller uses: the gun away from the screen until a press, its model with the shot clip,
// bullet prefabs, casings, magazines, arrow pools, the effect pools, and the background collider
// (kolajderZaPucanje, set by name). Each rig is handed to KontrolerHealth's holder list that gives
// its controller the doll.
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		static partial void Guns() { Puskarnica.Gradi(); }

		// The gunsmith: one builder per family, parameterised by the rig's child index (r_b = index + 1).
		static class Puskarnica
		{
			static readonly Vector3 daleko = new Vector3(200f, 200f, 0f);
			static Transform pozadina;
			// Effect pools shared by all guns: hits, explosions, paint splashes, paint stuck on the doll.
			static PoolBoy udarac, eksplozija, prskanje, mrlja;
			// Shared prefabs: casing, magazine, muzzle flash.
			static GameObject caura, sarzer, blesak;

			public static void Gradi()
			{
				pozadina = Soba.transform.Find("Pozadina");
				var efekti = Koren("Efekti_Oruzja", 0f, 0f, 0f).transform;
				udarac = Scena.Bazen("Bazen_Udarac", efekti, Scena.Efekat("Udarac", 0.5f, Cestice));
				eksplozija = Scena.Bazen("Bazen_Eksplozija", efekti, Scena.Efekat("Eksplozija", 1f, Cestice));
				prskanje = Scena.Bazen("Bazen_Prskanje", efekti, Scena.Efekat("Prskanje_Boje", 1f, Prskanje));
				mrlja = Scena.Bazen("Bazen_Mrlja", efekti, Scena.Efekat("Mrlja_Boje", 3f, Mrlja));
				caura = Otpadak("Caura", 2.5f);
				sarzer = Otpadak("Sarzer", 2.5f);
				blesak = Otpadak("Blesak", 0.3f);
				blesak.Add<ParticleSystem>();

				foreach (var o in Host.Oruzja.Sva)
					foreach (int i in new[] { o.Indeks, o.IndeksUpgrade })
						switch (o.Porodica)
						{
							case "KontrolerPuske": Puska(o, i); break;
							case "KontrolerFreezeGun": Zamrzivac(i); break;
							case "Ice_Block": Zamrzivac(i).Add<Ice_Block>(); break;
							case "KontrolerPlamenobacac": Plamenobacac(i); break;
							case "KontrolerPistoljNavodu": PistoljNaVodu(i); break;
							case "KontrolerLukIStrela": Luk(o, i); break;
							case "KontrolerSpiderGlove": SpiderGlove(i); break;
							case "KontrolerCiljanje": Tenk(i); break;
							case "KontrolerSunce": Sunce(i); break;
							case "KontrolerEyeLaser": EyeLaser(i); break;
						}
				// The ice a frozen doll wears (KontrolerLutke.ZalediSe) is an ice block: missions count while it is on.
				Led.Add<Ice_Block>();
			}

			// ------------------------------------------------------------ pieces
			// The hits' and explosions' effect: particles.
			static void Cestice(GameObject e)
			{
				e.Add<ParticleSystem>();
				e.Add<ParticleRenderer>();
			}

			// The paintball splash: drops (emitter) that pick the colour and a particle splash in that colour.
			static void Prskanje(GameObject e)
			{
				var kapi = Scena.Obj("Kapi", e.transform);
				kapi.Add<ParticleEmitter>();
				kapi.Add<ParticleRenderer>();
				kapi.Add<ParticleAnimator>();
				var sl = kapi.Add<ParticleEmiterSortingLayers_Paintball>();
				sl.ime_lejera = "Lik";
				sl.rb_u_lejeru = 5;
				sl.random_pocetna_boja = true;
				var sistem = Scena.Obj("Mrlja", e.transform);
				sistem.Add<ParticleSystem>();
				sistem.Add<ParticleRenderer>();
				var ps = sistem.Add<ParticlesSortingLayers_Paintball>();
				ps.ime_lejera = "Lik";
				ps.rb_u_lejeru = 4;
				ps.random_pocetna_boja = true;
			}

			// The paint stuck on the doll: a sprite that fades (clip Splat_Fade).
			static void Mrlja(GameObject e)
			{
				var s = e.Add<Paintball_Splat>();
				s.ime_lejera = "Lik";
				var sprajt = Scena.Obj("Sprajt", e.transform);
				sprajt.Add<SpriteRenderer>();
				sprajt.Add<Animation>().AddClip("Splat_Fade", 3f);
			}

			// A thrown-out piece (casing, magazine, flash) that is gone after a while.
			static GameObject Otpadak(string ime, float trajanje)
			{
				var e = Scena.Obj(ime, null, false);
				e.Add<Rigidbody>();
				e.Add<DestroyObjectTimed>().vreme_unistenja = trajanje;
				return Engine.MakePrefab(e);
			}

			// The weapon that the rig shows at the press (away from the screen until then); child 0 is its
			// model with the clip that a shot plays.
			static GameObject Model(GameObject rig, string ime, string klip, float duzina, out GameObject model)
			{
				var oruzje = Scena.Obj(ime, rig.transform, daleko.x, daleko.y, daleko.z);
				model = Scena.Obj("Model", oruzje.transform);
				var anim = model.Add<Animation>();
				anim.playAutomatically = false;
				anim.AddClip(klip, duzina);
				return oruzje;
			}

			// Where fired bullets fly (child 0 takes casings, magazines and flashes).
			static Transform ULetu(GameObject rig)
			{
				var h = Scena.Obj("U_Letu", rig.transform);
				Scena.Obj("Otpaci", h.transform);
				return h.transform;
			}

			// Where a rig keeps its arrows, or puts away its spent bullets (their tatko / pool).
			static Transform Skladiste(GameObject rig, string ime) { return Scena.Obj(ime, rig.transform).transform; }

			// ------------------------------------------------------------ bullets
			// The gun's bullet by its row: the classes that the weapon's bullets use.
			static GameObject MetakZa(Oruzje o, int rb, Transform iskorisceno)
			{
				switch (o.Ime)
				{
					case "Assault Rifle": return MetakXM8(rb);
					case "Cupcake Cannon": return Kolac(rb);
					case "Plasma Rifle": return Boja(rb);
					case "Sawed-off": return Peleta(rb);
					case "Cat Gun": return Mace(rb, iskorisceno);
					case "Blood Gun": return KrvaviMetak(rb, iskorisceno);
					case "Portal Rifle": return rb == o.IndeksUpgrade + 1 ? Raketica(rb, iskorisceno) : Metak(rb, false);
					default: return Metak(rb, false);
				}
			}

			// The plain bullet (KontrolerMetka): hit particles on the doll and elsewhere.
			static GameObject Metak(int rb, bool aktivan, string ime = "Metak")
			{
				var m = Scena.Telo(Scena.Obj(ime, null, aktivan), 0.4f, 0.4f, 0.4f, gravitacija: false);
				var k = m.Add<KontrolerMetka>();
				k.r_b_oruzja = rb;
				k.bool_partikli_za_metak = true;
				k.bool_partikli_udarac_u_lika = true;
				k.Bazen_Partikli_Na_Opsti_Udarac = udarac;
				k.Bazen_Partikli_Na_Udarac_U_Lika = udarac;
				k.BazenEksplozije = eksplozija;
				return Engine.MakePrefab(m);
			}

			static GameObject MetakXM8(int rb)
			{
				var m = Scena.Telo(Scena.Obj("Metak_XM8", null, false), 0.4f, 0.4f, 0.4f, gravitacija: false);
				var k = m.Add<KontrolerMetka_XM8>();
				k.r_b_oruzja = rb;
				k.bool_rotiraj_u_pravcu_kretanja = true;
				k.bool_partikli_udarac_u_lika = true;
				k.Bazen_Partikli_Na_Udarac_U_Lika = udarac;
				k.Bazen_Partikli_Na_Opsti_Udarac = udarac;
				k.BazenEksplozije = eksplozija;
				return Engine.MakePrefab(m);
			}

			// The cupcake: bursts into popcorn that jumps off what it hit.
			static GameObject Kolac(int rb)
			{
				var m = Scena.Telo(Scena.Obj("Kolac", null, false), 0.6f, 0.6f, 0.6f, gravitacija: false);
				var k = m.Add<KontrolerMetka_CornGun>();
				k.r_b_oruzja = rb;
				k.bool_kokice = true;
				k.zvuk_bool = true;
				k.prefabovi_za_kokice = Enumerable.Range(0, 2).Select(i =>
				{
					var kokica = Scena.Telo(Scena.Obj("Kokica_" + i, null, false), 0.3f, 0.3f, 0.3f, gravitacija: false);
					kokica.Add<DestroyObjectTimed>().vreme_unistenja = 3f;
					return Engine.MakePrefab(kokica);
				}).ToArray();
				k.Bazen_Partikli_Na_Udarac_U_Lika = udarac;
				k.Bazen_Partikli_Na_Opsti_Udarac = udarac;
				k.BazenEksplozije = eksplozija;
				return Engine.MakePrefab(m);
			}

			// The paintball: a splash of a random colour and paint stuck where it hit.
			static GameObject Boja(int rb)
			{
				var m = Scena.Telo(Scena.Obj("Boja", null, false), 0.4f, 0.4f, 0.4f, gravitacija: false);
				var k = m.Add<KontrolerMetka_Paintball>();
				k.r_b_oruzja = rb;
				k.bool_eksplozija_udara = true;
				k.BazenEksplozije = prskanje;
				k.bool_lepi_partikle = true;
				k.Partikli_Za_Lepenje = mrlja;
				return Engine.MakePrefab(m);
			}

			// The blunderbuss pellet: one of eight shapes, each either words or a flower, that fall apart after the hit.
			static GameObject Peleta(int rb)
			{
				var m = Scena.Obj("Peleta", null, false);
				m.Add<Rigidbody>().useGravity = false;
				m.Add<SphereCollider>().radius = 0.5f;
				var k = m.Add<KontrolerMetkaZaBlunderBuss>();
				k.r_b_oruzja = rb;
				k.niz_metaka = Enumerable.Range(0, 8).Select(i =>
				{
					var oblik = Scena.Obj("Oblik_" + i, m.transform);
					oblik.Add<DestroyObjectTimed>().enabled = false;
					var r = oblik.Add<RandomizatorZaMetakZaBlunderbuss>();
					r.Blunderbuss_reci = Slovo("Reci", oblik.transform);
					r.Blunderbuss_cvetic = Slovo("Cvetic", oblik.transform);
					return oblik;
				}).ToArray();
				return Engine.MakePrefab(m);
			}

			static GameObject Slovo(string ime, Transform parent)
			{
				var s = Scena.Obj(ime, parent);
				var rb = s.Add<Rigidbody>();
				rb.useGravity = false;
				rb.isKinematic = true;
				s.Add<BoxCollider>().enabled = false;
				return s;
			}

			// The cat: flies with its trail, then clings to what it hit.
			static GameObject Mace(int rb, Transform iskorisceno)
			{
				var m = Scena.Telo(Scena.Obj("Mace", null, false), 0.6f, 0.6f, 0.6f, gravitacija: false);
				var k = m.Add<KontrolerMaciciIzCatGunA>();
				k.r_b_oruzja = rb;
				k.tatko = iskorisceno;
				k.zakacaljkaZaLika = Scena.Obj("Zakaceno", m.transform, false);
				k.MaceDokLeti = Scena.Obj("Leti", m.transform);
				k.TtrailRenderer = Scena.Obj("Trag", m.transform);
				k.TtrailRenderer.Add<TrailRenderer>();
				k.zvuk_mjaukanja = true;
				k.ZvukMjaukanja = Scena.Sound(m, 0.5f);
				return Engine.MakePrefab(m);
			}

			// The blood shot: flies off to a top corner, then at the doll; back to its pool after.
			static GameObject KrvaviMetak(int rb, Transform iskorisceno)
			{
				var m = Scena.Telo(Scena.Obj("Krvavi_Metak", null, false), 0.5f, 0.5f, 0.5f, gravitacija: false);
				var pool = m.Add<PoolKapUMoru>();
				pool.pool_iz_koga_potice = iskorisceno;
				pool.osnovna_pozicija = new Vector3(-200f, -200f, 0f);
				pool.vreme_trajanja = 6f;
				var k = m.Add<KontrolerNadjiGadjajNestani>();
				k.r_b_oruzja = rb;
				k.Partikli = udarac;
				return Engine.MakePrefab(m);
			}

			// The homing rocket (child of its case, which the gun fires): steers at the doll and explodes.
			static GameObject Raketica(int rb, Transform iskorisceno)
			{
				var m = Scena.Obj("Raketica", null, false);
				m.Add<Rigidbody>().useGravity = false;
				var raketa = Scena.Telo(Scena.Obj("Raketa", m.transform, true), 0.6f, 0.6f, 0.6f, gravitacija: false);
				Scena.Obj("Sprajt", raketa.transform).Add<SpriteRenderer>();
				var k = raketa.Add<KontrolerHoming>();
				k.r_b_oruzja = rb;
				k.praviparent = iskorisceno;
				k.vrhmaca = Scena.Obj("Vrh", raketa.transform, 0.5f, 0f, 0f).transform;
				k.bool_homing_raketica = true;
				k.sprajtovi = new[] { Scena.Obj("Plamen", raketa.transform, false) };
				k.BazenEksplozije = eksplozija;
				k.zvuk = true;
				return Engine.MakePrefab(m);
			}

			// ------------------------------------------------------------ guns
			// The fields that KontrolerPuske and KontrolerFreezeGun share (the same gun under two names).
			static void PuskaOsnova(MonoBehaviour k, GameObject rig, int rb, GameObject metak, float brzina, int municija)
			{
				GameObject model;
				var puska = Model(rig, "Puska", "Pucanj", 0.1f, out model);
				var temp = Scena.Obj("Sarzer_Na_Pusci", puska.transform, 0f, -1f, 0f);
				Scena.Set(k, "puska", puska);
				Scena.Set(k, "holderZaAktivnuPusku", ULetu(rig));
				Scena.Set(k, "pref_metak", metak);
				Scena.Set(k, "r_b_oruzja", rb);
				Scena.Set(k, "vreme_dok_namesti_oruzje", 0.3f);
				Scena.Set(k, "fireRate", brzina);
				Scena.Set(k, "maxMunicija", municija);
				Scena.Set(k, "preostalaMunicija", municija);
				Scena.Set(k, "bool_caura", true);
				Scena.Set(k, "pref_caura", caura);
				Scena.Set(k, "bool_sarzer", true);
				Scena.Set(k, "pref_sarzer", sarzer);
				Scena.Set(k, "temp_sarzer", temp);
				Scena.Set(k, "bool_eksplozija", true);
				Scena.Set(k, "pref_eksplozija", blesak);
				Scena.Set(k, "bool_okidac", true);
				Scena.Set(k, "okidac", Scena.Obj("Okidac", model.transform).transform);
			}

			// A gun (KontrolerPuske); its rate and magazine by kind.
			static void Puska(Oruzje o, int i)
			{
				var rig = Rig(i);
				var k = rig.Add<KontrolerPuske>();
				float brzina = 0.25f;
				int municija = 12;
				switch (o.Ime)
				{
					case "Sniper Rifle": case "Bolt-action Rifle": brzina = 1f; municija = 5; break;
					case "Shotgun": case "Pump Shotgun": case "SRIV Shotgun": case "Crusher": brzina = 0.6f; municija = 6; break;
					case "Assault Rifle": case "Machine Rifle": brzina = 0.1f; municija = 40; break;
					case "Minigun":
						brzina = 0.08f; municija = 60;
						k.bool_ubrzava_pucanje = true;
						k.pocetni_fire_rate = 0.4f;
						k.za_koliko_ubrzava = 0.03f;
						break;
					case "Sawed-off":
						// The blunderbuss: pellets of several shapes, a pause after every five.
						k.bool_rotacija_za_blunderbuss = true;
						k.bool_pauze_u_pucanju = true;
						k.broj_metaka_posle_kojih_ide_pauza = 5;
						k.pauza_u_pucanju = 1f;
						k.random_pozicija_metka = true;
						break;
				}
				PuskaOsnova(k, rig, i + 1, MetakZa(o, i + 1, Skladiste(rig, "Iskorisceno")), brzina, municija);
				k.pusta_zvuk_pucnja = true;
				k.pusta_zvuk_promene_sarzera = true;
				UHolder("holderiPuske", rig);
			}

			// The freeze gun (KontrolerFreezeGun): its bullets may freeze the doll instead of hurting it.
			static GameObject Zamrzivac(int i)
			{
				var rig = Rig(i);
				var k = rig.Add<KontrolerFreezeGun>();
				var m = Scena.Telo(Scena.Obj("Ledeni_Metak", null, false), 0.4f, 0.4f, 0.4f, gravitacija: false);
				var km = m.Add<KontrolerFreezeMetka>();
				km.r_b_oruzja = i + 1;
				km.bool_eksplozija_udara = true;
				km.BazenEksplozije = eksplozija;
				PuskaOsnova(k, rig, i + 1, Engine.MakePrefab(m), 0.3f, 10);
				k.zvuk_pucnja = true;
				UHolder("holderFreezeGun", rig);
				return rig;
			}

			// A stream weapon's bullet: the flame's or the water's, fired without being activated (an active prefab).
			static GameObject Mlaz(string ime, int rb) { return Metak(rb, true, ime); }

			// The flamethrower (KontrolerPlamenobacac): fire particles under a holder that the press shows.
			static void Plamenobacac(int i)
			{
				var rig = Rig(i);
				var k = rig.Add<KontrolerPlamenobacac>();
				GameObject model;
				k.plamenobacac = Model(rig, "Plamenobacac", "Pucanj", 0.1f, out model);
				var plamen = Scena.Obj("Plamen", k.plamenobacac.transform, 0f, 5f, 0f, false);
				k.Partikli_Vatra = Scena.Obj("Vatra", plamen.transform, false);
				k.Partikli_Vatra.Add<ParticleSystem>();
				k.Partikli_Vatra.Add<ParticleRenderer>();
				k.Partikli_Vatra.Add<ParticlesSortingLayers>().ime_lejera = "Lik";
				k.holderZaAktivnuPusku = ULetu(rig);
				k.pref_metak = Mlaz("Plamen_Metak", i + 1);
				k.vreme_dok_namesti_oruzje = 0.3f;
				k.fireRate = 0.1f;
				k.br_ciklusa_za_smanjivanje_partikala = 10;
				k.br_ciklusa_za_povecanje_partikala = 10;
				k.zvuk_pucanja = true;
				k.ZvukPucanja = Scena.Sound(k.plamenobacac, 2f);
				UHolder("holderiPlamenobacac", rig);
			}

			// The water pistol (KontrolerPistoljNavodu): two water jets and drops under a holder that the press shows.
			static void PistoljNaVodu(int i)
			{
				var rig = Rig(i);
				var k = rig.Add<KontrolerPistoljNavodu>();
				GameObject model;
				k.plamenobacac = Model(rig, "Pistolj", "Pucanj", 0.1f, out model);
				var mlaz = Scena.Obj("Mlaz", k.plamenobacac.transform, 0f, 5f, 0f, false);
				k.Partikli_Vatra = Scena.Obj("Voda", mlaz.transform, false);
				for (int j = 0; j < 2; j++) Scena.Obj("Mlaz_" + j, k.Partikli_Vatra.transform).Add<ParticleSystem>();
				k.kapljice = Scena.Obj("Kapljice", mlaz.transform);
				k.kapljice.Add<ParticleSystem>();
				k.tatko_za_partikle = mlaz.transform;
				k.holderZaAktivnuPusku = ULetu(rig);
				k.pref_metak = Mlaz("Voda_Metak", i + 1);
				k.vreme_dok_namesti_oruzje = 0.3f;
				k.fireRate = 0.1f;
				k.br_ciklusa_za_smanjivanje_partikala = 10;
				k.br_ciklusa_za_povecanje_partikala = 10;
				k.zvuk_bool = true;
				k.Zvuk_Vode = Scena.Sound(k.plamenobacac, 2f);
				k.Zvuk_Vode_pocetak = Scena.Sound(model, 0.3f);
				UHolder("holderiPistoljNaVodu", rig);
			}

			// ------------------------------------------------------------ bows
			// A bow (KontrolerLukIStrela): the shot clip releases the arrow by its event (SkriptaZaOpaljivanje.Izbaci);
			// the arrows are a pool; every ninth shot two more arrows ride beside the nocked one.
			static void Luk(Oruzje o, int i)
			{
				var rig = Rig(i);
				var k = rig.Add<KontrolerLukIStrela>();
				bool samostrel = o.Ime == "Crossbow Pistols";
				GameObject model;
				k.ime_animacije = "Zatezanje";
				k.puska = Model(rig, "Luk", k.ime_animacije, 0.4f, out model);
				model.GetComponent<Animation>()[k.ime_animacije].AddEvent(0.3f, "Izbaci");
				model.Add<SkriptaZaOpaljivanje>().kontroler_luk_i_strele = k;
				k.temp_metak = Scena.Obj("Strela_Na_Luku", k.puska.transform, 0f, 3f, 0f).transform;
				k.temp_strela_2 = Scena.Obj("Strela_Na_Luku_2", k.puska.transform, false);
				k.temp_strela_3 = Scena.Obj("Strela_Na_Luku_3", k.puska.transform, false);
				k.holderZaAktivnuPusku = ULetu(rig);
				k.vreme_dok_namesti_oruzje = 0.3f;
				k.fireRate = 0.5f;
				k.koef_impulsa = 200f;
				k.bool_ispali_tri_odjednom_posle_odredjenog_broja = true;
				k.bool_crossbow = samostrel;
				var strele = Skladiste(rig, "Strele");
				k.nizMunicije = Enumerable.Range(0, 12).Select(j => Strela(strele, i + 1, samostrel).transform).ToArray();
				UHolder("holderiLukIStrela", rig);
			}

			static GameObject Strela(Transform tatko, int rb, bool samostrel)
			{
				var s = Scena.Telo(Scena.Obj("Strela", tatko, false), 0.6f, 0.6f, 0.6f, gravitacija: false);
				var k = s.Add<KontrolerStrele>();
				k.tatko = tatko;
				k.r_b_oruzja = rb;
				k.trail = Scena.Obj("Trag", s.transform, false);
				k.trail2 = Scena.Obj("Trag_2", s.transform, false);
				k.vrh_strele = Scena.Obj("Vrh", s.transform, 1.5f, 0f, 0f).transform;
				k.bool_crossbow = samostrel;
				k.partikli_za_udarac_u_lika = true;
				k.partikli_za_udarac_uopste = true;
				k.Bazen_Partikli_za_udarac_u_lika = udarac;
				k.Bazen_Partikli_za_udarac_uopste = udarac;
				k.zvuk_bacanja = true;
				k.zvuk_uboda = true;
				return s;
			}

			// The spider glove (KontrolerSpiderGlove): shown where pressed, it shoots webs from a pool.
			static void SpiderGlove(int i)
			{
				var rig = Rig(i);
				var k = rig.Add<KontrolerSpiderGlove>();
				k.oruzje = Scena.Obj("Rukavica", rig.transform, daleko.x, daleko.y, daleko.z, false);
				var ruka = Scena.Obj("Ruka", k.oruzje.transform);
				Scena.Obj("Model", ruka.transform).Add<Animation>().AddClip("SpiderGlove", 0.4f);
				k.pozicija_na_koju_treba_da_se_postavi_metak = Scena.Obj("Vrh", k.oruzje.transform, 0f, 3f, 0f).transform;
				k.pater_familias = ULetu(rig);
				k.zvuk_ispaljivanja = true;
				k.r_b_oruzja = i + 1;
				var paucine = Skladiste(rig, "Paucine");
				k.nizMunicije = Enumerable.Range(0, 6).Select(j =>
				{
					var p = Scena.Telo(Scena.Obj("Paucina", paucine, false), 0.6f, 0.6f, 0.6f, gravitacija: false);
					var kp = p.Add<KontrolerPaucinaSpider>();
					kp.tatko = paucine;
					kp.r_b_oruzja = i + 1;
					return p.transform;
				}).ToArray();
				UHolder("holderiSpiderGlove", rig);
			}

			// ------------------------------------------------------------ turrets
			// The tank cannon (KontrolerCiljanje): the first press brings the tank in (KontrolerSamoPostaviZaTenk),
			// then a press aims its cannon, which fires cannonballs until its load is spent and the tank drives
			// off (KontrolerZaTatkaOdTenka). A cannonball that misses bounces off as two.
			static void Tenk(int i)
			{
				var rig = Rig(i);
				var postavi = rig.Add<KontrolerSamoPostaviZaTenk>();
				var tatko = Scena.Obj("Tenk_Holder", rig.transform);
				var tenk = Scena.Obj("Tenk", rig.transform, false);
				var vozi = tatko.Add<KontrolerZaTatkaOdTenka>();
				vozi.tatko = rig.transform;
				vozi.oruzje = tenk.transform;
				vozi.ime_animacije = "Dolazak";
				Scena.Obj("Sasija", tenk.transform).Add<Animation>().AddClip(vozi.ime_animacije, 1.5f);
				tenk.Add<Za_zvuke_dolaska_top_tenk>().zvuk_dolaska = Scena.Sound(tenk, 2f);
				postavi.kolajderZaPucanje = pozadina;
				postavi.pater_familias = tatko.transform;
				postavi.oruzje = tenk;
				postavi.zvuk = true;
				postavi.objekat_sa_skriptom_kontrole_zvuka = tenk;
				postavi.osnovna_pozicija = new Vector3(-26f, -15f, 0f);

				var top = Scena.Obj("Top", tenk.transform, 3f, 3f, 0f);
				var k = top.Add<KontrolerCiljanje>();
				k.kolajderiZaPucanje = new[] { pozadina };
				k.puska = Scena.Obj("Cev", top.transform);
				k.holderZaAktivnuPusku = tatko.transform;
				k.vreme_dok_namesti_oruzje = 0.3f;
				k.fireRate = 1f;
				k.maxMunicija = k.preostalaMunicija = 6;
				k.lok_pozicijametka = new Vector3(4f, 0f, 0f);
				k.bool_eksplozija = true;
				k.pref_eksplozija = blesak;
				k.zvuk = true;
				k.zvuk_pucanja = true;
				k.Zvuk_Pucnja = Scena.Sound(top, 1f);
				var odbijeno = Scena.Telo(Scena.Obj("Djule_Odbijeno", null, true), 0.6f, 0.6f, 0.6f, gravitacija: false);
				var ko = odbijeno.Add<KontrolerTopovskogDjuletaOdbijenog>();
				ko.r_b_oruzja = i + 1;
				ko.bool_eksplozija_udara = true;
				ko.zvuk_eksplozije_udarca = true;
				var djule = Scena.Telo(Scena.Obj("Djule", null, true), 0.6f, 0.6f, 0.6f, gravitacija: false);
				var kd = djule.Add<KontrolerTopovskogDjuleta>();
				kd.r_b_oruzja = i + 1;
				kd.novo_djule_pref = Engine.MakePrefab(odbijeno);
				kd.koef_impulsa = 1f;
				kd.bool_eksplozivna_sila = true;
				kd.radijus = 8f;
				kd.bool_eksplozija_udara = true;
				kd.BazenEksplozije = eksplozija;
				kd.zvuk = true;
				k.pref_metak = Engine.MakePrefab(djule);
			}

			// A placed turret's rig: KontrolerSamoPostavi puts the turret (the only one of its pool) where
			// pressed, under the rig's Postavljeno; the turret shoots arrows of its own pool that stick nowhere.
			static GameObject Postavi(GameObject rig, string ime, int rb, out Transform turret, out Transform[] municija)
			{
				var k = rig.Add<KontrolerSamoPostavi>();
				k.kolajderZaPucanje = pozadina;
				k.paterFamilias = Scena.Obj("Postavljeno", rig.transform).transform;
				k.r_b_oruzja = rb;
				k.inicijalno_rotiraj = false;
				var holder = Scena.Obj(ime + "_Holder", rig.transform, daleko.x, daleko.y, daleko.z, false);
				k.nizMunicije = new[] { holder.transform };
				turret = Scena.Obj(ime, holder.transform).transform;
				var zraci = Skladiste(rig, ime + "_Zraci");
				municija = Enumerable.Range(0, 10).Select(j =>
				{
					var z = Scena.Telo(Scena.Obj(ime + "_Zrak", zraci, false), 0.4f, 0.4f, 0.4f, gravitacija: false);
					var kz = z.Add<KontrolerStreleBezZabijanja>();
					kz.Damage = rb;
					kz.tatko = zraci;
					return z.transform;
				}).ToArray();
				UHolder("holderSamoPostavi", rig);
				return holder;
			}

			// The sun (KontrolerSunce): placed in the sky, it rises (clip events Svitanje, Sumrak, Vrati_fja)
			// while the dark (IzlazakIZalazak) fades, and shoots rays at the doll until it sets.
			static void Sunce(int i)
			{
				var rig = Rig(i);
				rig.Add<KontrolerDefaultZaNalazenjeRagdolla>();
				UHolder("holderiDefaultZaNalazenjeRagdolla", rig);
				Transform sunce;
				Transform[] zraci;
				var holder = Postavi(rig, "Sunce", i + 1, out sunce, out zraci);
				rig.GetComponent<KontrolerSamoPostavi>().postavlja_samo_po_x = true;
				rig.GetComponent<KontrolerSamoPostavi>().pozicija_po_y = 14f;
				holder.Add<IskljuciSe>();
				var k = sunce.gameObject.Add<KontrolerSunce>();
				k.tatko = rig.transform;
				k.Sunce_sprajt = Scena.Obj("Sprajt", sunce).transform;
				k.transform_za_polozaj_metka = Scena.Obj("Usta", sunce, 0f, -3f, 0f).transform;
				k.nizMunicije = zraci;
				k.koef_impulsa = 60f;
				k.zvuk_tschew = true;
				k.r_b_oruzja = i + 1;
				k.Mrak = Scena.Obj("Mrak", holder.transform, 0f, -14f, 30f);
				k.Mrak.Add<SpriteRenderer>();
				k.Mrak.Add<IzlazakIZalazak>();
				var dan = sunce.gameObject.Add<Animation>().AddClip("Dan", 11.5f);
				dan.AddEvent(0f, "Svitanje");
				dan.AddEvent(10f, "Sumrak");
				dan.AddEvent(11.4f, "Vrati_fja");
			}

			// The eye laser (KontrolerEyeLaser): placed where pressed, it shoots lasers at the doll for 11.5 s,
			// then its holder (Iskljuci_i_vrati) puts it back on the rig.
			static void EyeLaser(int i)
			{
				var rig = Rig(i);
				Transform oko;
				Transform[] laseri;
				Postavi(rig, "Oko", i + 1, out oko, out laseri);
				rig.transform.Find("Postavljeno").gameObject.Add<Iskljuci_i_vrati>().tatko = rig.transform;
				var k = oko.gameObject.Add<KontrolerEyeLaser>();
				k.tatko = rig.transform;
				k.transform_za_polozaj_metka = Scena.Obj("Zenica", oko, -1f, 0f, 0f).transform;
				k.nizMunicije = laseri;
				k.koef_impulsa = 60f;
				k.zvuk_tschew = true;
				k.r_b_oruzja = i + 1;
			}
		}
	}
}
