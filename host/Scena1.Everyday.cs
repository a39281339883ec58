// Scene 1, weapons group 4 (everyday and funny things): the normal and the upgraded rig of every
// catalogue row of these families (Host.Oruzja), built with the values the inspector held.
// Positions under a rig are world positions (the weapons holder sits at the origin).
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		static partial void Everyday() { Svakodnevna.Sve(); }

		static class Svakodnevna
		{
			// Off screen: where the code parks a weapon that is not in use.
			static readonly Vector3 van = new Vector3(200f, 200f, 0f);
			// The pooled effect that PoolBoy copies (PoolKapUMoru sends it back after its time).
			static GameObject iskre;
			// The scene root that thrown things belong to while they fly (pater_familias).
			static Transform soba;

			public static void Sve()
			{
				soba = Soba.transform;
				iskre = Scena.Efekat("Iskre", 1f, e =>
				{
					e.GetComponent<PoolKapUMoru>().pool_iz_koga_potice = e.transform;
					Scena.Obj("Cestice", e.transform).Add<ParticleSystem>();
				});
				// The fart clouds' root: FartNestajanje reports each cloud that goes to it.
				var oblaci = Koren("Oblaci_Prdeza");
				oblaci.Add<FartVratiRoditelju>().pravi_roditelj = oblaci.transform;

				foreach (var o in Host.Oruzja.Sva)
				{
					System.Action<GameObject, int> gradi = null;
					switch (o.Porodica)
					{
						case "KontrolerAparatZaZvake": gradi = AparatZaZvake; break;
						case "KontrolerFart": gradi = (rig, r) => Prdez(rig, r, oblaci); break;
						case "KontrolerMagnet": gradi = Magnet; break;
						case "KontrolerTapHoldAimLightning": gradi = Munja; break;
						case "KontrolerComicBook": gradi = Strip; break;
						case "KontrolerSamoPostaviNaOdredjenuPoziciju": gradi = C4; break;
						case "KontrolerSolarijum": gradi = Solarijum; break;
						case "Jastuk_Perca": gradi = Jastuk; break;
						case "KontrolerPoljubciZaKurmini": gradi = (rig, r) => Lepljivo(rig, r, false); break;
						case "KontrolerDjavoljeViljuske": gradi = (rig, r) => Lepljivo(rig, r, true); break;
						case "KontrolerSkeleton": gradi = Skelet; break;
					}
					if (gradi == null) continue;
					gradi(Rig(o.Indeks), o.Indeks + 1);
					gradi(Rig(o.IndeksUpgrade), o.IndeksUpgrade + 1);
				}
			}

			// Gumball machine: tapping the background puts the machine at a side (it changes sides every
			// 5 s); a quick tap on the machine shoots a gum ball, which sticks where it lands.
			static void AparatZaZvake(GameObject rig, int r)
			{
				var postavi = rig.Add<KontrolerSamoPostaviNaOdredjenuPoziciju>();
				var aparat = Scena.Button("AparatZaZvake", rig.transform, van.x, van.y, 0f, 4f, 6f, false);
				postavi.oruzje = aparat.transform;
				var k = aparat.Add<KontrolerAparatZaZvake>();
				k.aparat_za_zvake = aparat.transform;
				k.pom_zvaka = Scena.Obj("Izlaz", aparat.transform, 2.5f, 1f, 0f).transform;
				k.pater_familias = soba;
				k.r_b_oruzja = r;
				k.zvuk_pucnja = true;
				var mrlje = Scena.Bazen("Mrlje_Zvaka", rig.transform, iskre);
				k.nizMunicije = Scena.Municija(rig, "Zvaka", 10, (z, holder) =>
				{
					z.Add<Rigidbody>();
					z.Add<SphereCollider>().radius = 0.6f;
					var s = z.Add<KontrolerStrele>();
					s.tatko = holder;
					s.r_b_oruzja = r;
					s.vrh_strele = z.transform;
					s.partikli_za_udarac_u_lika = true;
					s.Bazen_Partikli_za_udarac_u_lika = mrlje;
					s.zvuk_uboda = true;
				}, "Zvaka", true, van);
			}

			// Fart: each press of the fart button sends a cloud that drifts to the doll and hurts it;
			// every 15th press shows the biohazard sign instead, until its clip hides it.
			static void Prdez(GameObject rig, int r, GameObject oblaci)
			{
				var k = rig.Add<KontrolerFart>();
				k.dugme_Fart = Scena.Button("dugme_Fart", rig.transform, 0f, -16f, -120f, 4f, 3f).transform;
				k.pater_familias = oblaci.transform;
				k.r_b_oruzja = r;
				k.zvuk_prdeza = true;
				var znak = Scena.Obj("Znak_BioHazard", rig.transform, 0f, 8f, -120f, false);
				znak.Add<IskljuciSe>();
				znak.Add<Animation>().AddClip("Znak_BioHazard", 2f).AddEvent(1.9f, "Iskljuci_Se");
				k.Znak_BioHazard = znak;
				// Six clouds, as many as the fart sounds (each cloud plays one while it lives).
				k.nizMunicije = Scena.Municija(rig, "Oblak", 6, (o, holder) =>
				{
					var a = o.Add<KontrolerFartAmmo>();
					a.tatko = holder;
					a.r_b_oruzja = r;
					o.Add<FartNestajanje>().pater_familias = oblaci;
					Scena.Obj("Cestice", Scena.Obj("Dim", o.transform).transform).Add<ParticleSystem>();
				}, "Oblak", true, van);
			}

			// Magnet: held on the background it pulls the doll and hurts it every 0.5 s; released, it throws him.
			static void Magnet(GameObject rig, int r)
			{
				var k = rig.Add<KontrolerMagnet>();
				k.oruzje = Scena.Obj("Magnet", rig.transform, van.x, van.y, 0f, false);
				k.oruzje.Add<KontrolerMagnetLights>().lights = Scena.Obj("lights", k.oruzje.transform);
				k.r_b_oruzja = r;
				k.zvuk_magneta = true;
				k.ZvukMagneta = Scena.Sound(Scena.Obj("ZvukMagneta", rig.transform), 2f, true);
				UHolder("holderiMagnet", rig);
			}

			// Lightning cloud: held on the background it strikes the doll every 0.5 s.
			static void Munja(GameObject rig, int r)
			{
				var k = rig.Add<KontrolerTapHoldAimLightning>();
				k.oruzje = Scena.Obj("Oblak_Munja", rig.transform, van.x, van.y, 0f, false);
				k.r_b_oruzja = r;
				k.partikli_za_udarac = true;
				k.Bazen_Partikli = Scena.Bazen("Munje", rig.transform, iskre);
				k.zvuk_magneta = true;
				k.ZvukMunje = Scena.Sound(Scena.Obj("ZvukMunje", rig.transform), 2f, true);
				UHolder("holderiTapHoldAimLightning", rig);
			}

			// Comic book: a release on the background puts a "POW" on the doll, hurts and pushes him.
			static void Strip(GameObject rig, int r)
			{
				var k = rig.Add<KontrolerComicBook>();
				k.pater_familias = soba;
				k.r_b_oruzja = r;
				k.zvuk_udarca = true;
				k.nizMunicije = Scena.Municija(rig, "POW", 3, (p, holder) =>
				{
					p.Add<KontrolerComicBookAmmo>().tatko = holder;
					Scena.EasyText("Tekst", p.transform, "POW");
				}, "POW", true, van);
				UHolder("holderComicBook", rig);
			}

			// C4: a tap on the background puts the charge by the doll's feet; it blows after 5 s and
			// goes back to the rig (PoolKapUMoru). The next charge comes with the next selection.
			static void C4(GameObject rig, int r)
			{
				var postavi = rig.Add<KontrolerSamoPostaviNaOdredjenuPoziciju>();
				postavi.bool_aparat_za_zvake = false;
				postavi.rotiraj_za_180_po_poziciji = false;
				postavi.leva_pozicija = new Vector3(-5f, -16f, 0f);
				postavi.desna_pozicija = new Vector3(5f, -16f, 0f);
				var c4 = Scena.Obj("C4", rig.transform, van.x, van.y, 0f, false);
				postavi.oruzje = c4.transform;
				var kap = c4.Add<PoolKapUMoru>();
				kap.pool_iz_koga_potice = rig.transform;
				kap.osnovna_pozicija = van;
				kap.vreme_trajanja = 6f;
				var bomba = Scena.Obj("Bomba", c4.transform);
				bomba.Add<Animation>().AddClip("Fitilj", 5f);
				var d = bomba.Add<Dinamit_pukni_posle>();
				d.animirani_transform = bomba.transform;
				d.ime_animacije = "Fitilj";
				d.radius_sile_eksplozije = 12f;
				d.radijus_eksplozije = 12f;
				d.eksplozivna_sila_za_lutku = 3000f;
				d.eksplozivna_sila_za_ostalo = 1000f;
				d.Bazen_eksplozije = Scena.Bazen("Eksplozije", rig.transform, iskre);
				d.r_b_oruzja = r;
				d.zvuk_fitilja = true;
				d.Zvuk_fitilja = Scena.Sound(Scena.Obj("ZvukFitilja", rig.transform), 5f);
				d.zvuk_eksplozije = true;
			}

			// Solarium: a tap on the background puts the cabin at a side for 20 s; while the doll is
			// inside it burns him every second, closes the lid and, after 13 s, drops fires on him.
			static void Solarijum(GameObject rig, int r)
			{
				var postavi = rig.Add<KontrolerSamoPostaviNaOdredjenuPoziciju>();
				postavi.bool_aparat_za_zvake = false;
				postavi.rotiraj_za_180_po_poziciji = false;
				var solarijum = Scena.Obj("Solarijum", rig.transform, van.x, van.y, 0f, false);
				postavi.oruzje = solarijum.transform;
				var kabina = Scena.Obj("Kabina", solarijum.transform);
				var k = kabina.Add<KontrolerSolarijum>();
				k.leva_tacka = Scena.Obj("LevaTacka", kabina.transform, -6f, 0f, 0f).transform;
				k.desna_tacka = Scena.Obj("DesnaTacka", kabina.transform, 6f, 0f, 0f).transform;
				k.gornja_tacka = Scena.Obj("GornjaTacka", kabina.transform, 0f, 8f, 0f).transform;
				k.Poklopac = Scena.Obj("Poklopac", kabina.transform, false);
				k.r_b_oruzja = r;
				k.zvuk_przenja = true;
				k.ZvukPrzenjaLoop = Scena.Sound(Scena.Obj("ZvukPrzenja", rig.transform), 3f, true);
				var vatrice = Scena.Obj("Vatrice", kabina.transform, 0f, 6f, 0f).transform;
				k.fires_of_truth_parent = vatrice;
				k.fires_of_truth = Enumerable.Range(0, 4).Select(i =>
				{
					var v = Scena.Obj("Vatrica_" + i, vatrice, false);
					v.Add<Rigidbody>();
					v.Add<SphereCollider>().radius = 0.5f;
					v.Add<KontrolerVatriceZaSolarijum>().tatko = vatrice;
					Scena.Obj("Plamen", v.transform, false);
					return v;
				}).ToArray();
				UHolder("holderSolarijum", kabina);
			}

			// Pillow (KontrolerTapHoldMecanim, which checks r 219): held on the background it swings at
			// the doll through its Animator's sequence; feathers fly from it while it is out.
			static void Jastuk(GameObject rig, int r)
			{
				var k = rig.Add<KontrolerTapHoldMecanim>();
				var jastuk = Scena.Obj("Jastuk", rig.transform, van.x, van.y, 0f, false);
				k.oruzje = jastuk;
				k.prekidaci.jastuk = true;
				k.animacije = new[] { "Zamah_Levo", "Zamah_Desno", "Perje" }
					.Select(a => new KontrolerTapHoldMecanim.Animacije { ime_animacije = a, vreme_animacije = a == "Perje" ? 1f : 0.5f }).ToArray();
				k.sekvence = new[]
				{
					new KontrolerTapHoldMecanim.Sekvenca { ime_kruga = "Udarci", indeks_animacije = 0, broj_ponavljanja = 2 },
					new KontrolerTapHoldMecanim.Sekvenca { ime_kruga = "Udarci", indeks_animacije = 1, broj_ponavljanja = 2 },
					new KontrolerTapHoldMecanim.Sekvenca { ime_kruga = "Perje", indeks_animacije = 2, broj_ponavljanja = 1 },
				};
				k.partikli_udarca = true;
				k.BazenEksplozije = Scena.Bazen("Udarci", rig.transform, iskre);
				k.r_b_oruzja = r;
				k.zvuk_udarca = true;
				var animirani = Scena.Obj("Animirani", jastuk.transform);
				animirani.Add<Animator>();
				var udarac = Scena.Telo(Scena.Obj("Udarac", animirani.transform), 4f, 3f, 2f, true);
				udarac.Add<DetektujUdaracNaLikaIJavi2>().Objekat_Kome_se_Prijavljuje_Udarac = rig;
				var perca = Scena.Obj("Perca", rig.transform, van.x, van.y, 0f);
				perca.Add<ParticleSystem>();
				perca.Add<Vrati_Perca_Na_Jastuk>().pravi_tatko = rig.transform;
				var jp = jastuk.Add<Jastuk_Perca>();
				jp.perca = perca;
				jp.tatko_dok_ne_nestane = jastuk.transform;
				UHolder("holderiTapHoldMecanim", rig);
			}

			// Lipstick and devil forks: held on the background, the rig (KontrolerLukIStrela) shoots darts
			// (KontrolerStrele) at the doll; a dart that hits leaves its mark on him: a kiss that goes
			// after 9 s, or a stuck fork (the flying fork hides) that the next throw of that dart takes back.
			static void Lepljivo(GameObject rig, int r, bool viljuske)
			{
				var k = rig.Add<KontrolerLukIStrela>();
				var puska = Scena.Obj(viljuske ? "Viljuske" : "Karmin", rig.transform, van.x, van.y, 0f);
				k.puska = puska;
				var animirani = Scena.Obj("Animirani", puska.transform);
				var pucanje = animirani.Add<Animation>();
				pucanje.playAutomatically = false;
				pucanje.AddClip("Pucanje", 0.3f).AddEvent(0.15f, "Izbaci");
				animirani.Add<SkriptaZaOpaljivanje>().kontroler_luk_i_strele = k;
				k.ime_animacije = "Pucanje";
				k.temp_metak = Scena.Obj("Cev", puska.transform, 0f, 1.5f, 0f).transform;
				k.holderZaAktivnuPusku = soba;
				string strele = viljuske ? "Viljuska" : "Poljubac_Strela";
				k.nizMunicije = Scena.Municija(rig, strele, 6, (s, holder) =>
				{
					Scena.Telo(s, 0.6f, 2f, 0.6f);
					var ks = s.Add<KontrolerStrele>();
					ks.tatko = holder;
					ks.r_b_oruzja = r;
					ks.vrh_strele = s.transform;
					ks.bool_partikle_zalepi_na_lika = true;
					ks.zvuk_bacanja = true;
					ks.zvuk_uboda = true;
					var trag = Scena.Obj(viljuske ? "Zabodena_Viljuska" : "Poljubac", s.transform, false);
					ks.partikli_za_lepenje = trag;
					if (viljuske)
					{
						trag.Add<KontrolerDjavoljeViljuske>().tatko = s.transform;
						ks.deaktiviraj_pri_udaru_i_aktiviraj_na_startu = true;
						ks.osnovno_oruzje = Scena.Obj("Leteca_Viljuska", s.transform);
					}
					else trag.Add<KontrolerPoljubciZaKurmini>().tatko = s.transform;
				}, strele, true, van);
				UHolder("holderiLukIStrela", rig);
			}

			// Dancing skeleton: the armature with KontrolerSkeleton, dancing its clip while selected.
			static void Skelet(GameObject rig, int r)
			{
				var skelet = Scena.Obj("Skelet", rig.transform, 0f, -8f, 5f);
				skelet.Add<KontrolerSkeleton>();
				skelet.Add<Animation>().AddClip("Ples", 2f).wrapMode = WrapMode.Loop;
			}
		}
	}
}
