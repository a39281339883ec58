// The "World" tab and the backgrounds. The tab (Kontroler_World_interfejs) is a map of five places,
// each with a pin (unlocked: tap to move there) and a cloud over it (locked: tap to buy it for 5000
// coins). The room holds PromeniPozadinuNaKlik with the background image behind the collider and
// each background's animated scenery: Aspen (gondolas, snow), the Chinese wall (birds), Paris,
// the French Riviera (dusk) and Celebwood (paparazzi with flashes, stars).
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		static readonly string[] imenaPozadina = { "Aspen", "Kineski zid", "Pariz", "French Riviera", "Celebwood" };

		// Aspen: two gondolas on a cable and a skier (Kabine_Aspen), falling snow, snow drifts (Sneg_Led).
		static void Aspen(Transform p)
		{
			var kabine = Scena.Obj("Kabine", p, 0f, 12f, 0f);
			var ka = kabine.Add<Kabine_Aspen>();
			kabine.Add<AnimacijeIzKoda>();
			for (int i = 0; i < 2; i++)
			{
				var g = TabSprajt("Gondola_" + i, kabine.transform, -20f + 40f * i, 0f, "Pozadina", 2);
				var anim = g.Add<Animation>();
				anim.playAutomatically = false;
				anim.AddClip("Gondola_Aspen_1", 12f);
				anim.AddClip("Gondola_Aspen_2", 12f);
			}
			var sajla = Scena.Obj("Sajla", p, 0f, 12f, 0f);
			sajla.Add<LineRenderer>();
			var sl = sajla.Add<SortingLayersLineRenderer>();
			sl.ime_lejera = "Pozadina";
			sl.rb_u_lejeru = 1;
			var deda = Scena.Obj("Deda_M", p, -25f, -10f, 0f);
			var da = deda.Add<Animation>();
			da.playAutomatically = false;
			da.AddClip("Deda_M_Skija", 4f);
			ka.Deda_M = deda.transform;
			var sneg = Scena.Obj("Sneg", p, 0f, 20f, -30f);
			sneg.Add<ParticleSystem>();
			sneg.Add<ParticleRenderer>();
			sneg.Add<ParticleSortingLayer>();
			var nanos = Scena.Obj("Nanos", p, 20f, -16f, 0f);
			var led = Scena.Obj("Sneg_Led", nanos.transform);
			led.Add<Sneg_Led>();
			for (int i = 0; i < 3; i++) Scena.Obj("Grudva_" + i, led.transform, false);
		}

		// The Chinese wall: three flocks of birds (Ptice_Kineski_zid), each flies its clip and switches
		// itself off at the end (IskljuciSe); the wall (HvataUdarac).
		static void KineskiZid(Transform p)
		{
			var ptice = Scena.Obj("Ptice", p, 0f, 10f, 0f);
			ptice.Add<Ptice_Kineski_zid>();
			for (int i = 0; i < 3; i++)
			{
				var jato = Scena.Obj("Jato_" + i, ptice.transform, -30f, 3f * i, 0f, false);
				jato.Add<IskljuciSe>();
				jato.Add<Animation>().AddClip("Let", 5f).AddEvent(4.95f, "Iskljuci_Se");
			}
			TabSprajt("Zid", p, 0f, -8f, "Pozadina", 1).Add<HvataUdarac>();
		}

		// Celebwood: four paparazzi (Paparaci_Celebwood) whose clips fire a flash (Paparaco.Aktiviraj_Blic)
		// from one pool; the stars of the walk of fame; night falls over it (Zatamni).
		static void Celebwood(Transform p)
		{
			var blic = Scena.Bazen("Blicevi", p, 0.3f, c =>
			{
				c.Add<ParticleSystem>();
				c.Add<ParticleRenderer>();
				var s = c.Add<ParticlesSortingLayers>();
				s.ime_lejera = "Pozadina";
				s.rb_u_lejeru = 5;
			});
			var paparaci = Scena.Obj("Paparaci", p, 0f, -12f, 0f);
			var pc = paparaci.Add<Paparaci_Celebwood>();
			pc.imena_animacija = Enumerable.Range(1, 4).Select(i => "Paparaco_Slika_" + i).ToArray();
			pc.paparaci = Enumerable.Range(0, 4).Select(i =>
			{
				var pap = TabSprajt("Paparaco_" + i, paparaci.transform, -27f + 18f * i, 0f, "Pozadina", 3);
				var pp = pap.Add<Paparaco>();
				pp.Blic = blic;
				pp.pozicija_blica = Scena.Obj("Blic_mesto", pap.transform, 1f, 2f, 0f).transform;
				var anim = pap.Add<Animation>();
				anim.playAutomatically = false;
				anim.AddClip(pc.imena_animacija[i], 1.5f).AddEvent(0.7f, "Aktiviraj_Blic");
				return pap.transform;
			}).ToArray();
			Scena.Obj("Zvezdice", p, 0f, -18f, 0f).Add<Skripta_za_treperenje_zvezdica>();
			TabSprajt("Noc", p, 0f, 0f, "Pozadina", 9).Add<Zatamni>();
		}

		static partial void World()
		{
			// The backgrounds in the room, behind the doll and the big collider (z 40): no colliders.
			var pozadine = Scena.Obj("Pozadine", Soba.transform, 0f, 0f, 45f);
			var menjac = pozadine.Add<PromeniPozadinuNaKlik>();
			menjac.materijalzapozadinu = new Material { name = "Pozadina" };
			var iza = Scena.Obj("Pozadina_iza", Soba.transform, 0f, 3.9f, 50f);
			iza.Add<MeshRenderer>().sharedMaterial = menjac.materijalzapozadinu;
			Scena.Set(iza.Add<SetRenderQueue>(), "m_queues", new[] { 1000 });
			menjac.pozadina_iza = iza.transform;
			menjac.patos = Patos.transform;
			menjac.boja_za_bckg_kamere_Aspen = new Color(0.78f, 0.88f, 0.97f, 1f);
			menjac.boja_za_bckg_kamere_Kineski = new Color(0.96f, 0.82f, 0.6f, 1f);
			menjac.boja_za_bckg_kamere_Pariz = new Color(0.62f, 0.74f, 0.95f, 1f);
			menjac.boja_za_bckg_kamere_French_Riv = new Color(0.98f, 0.62f, 0.42f, 1f);
			menjac.boja_za_bckg_kamere_Celebwood = new Color(0.16f, 0.1f, 0.3f, 1f);
			menjac.Elementi_za_pozadine = imenaPozadina.Select(i => Scena.Obj(i.Replace(" ", "_"), pozadine.transform, false)).ToArray();
			Aspen(menjac.Elementi_za_pozadine[0].transform);
			KineskiZid(menjac.Elementi_za_pozadine[1].transform);
			TabSprajt("Ajfelova_kula", menjac.Elementi_za_pozadine[2].transform, 15f, 0f, "Pozadina", 1);
			Scena.Sound(Scena.Obj("Zvuk_steampunk", menjac.Elementi_za_pozadine[2].transform), 5f).gameObject.Add<Zvuk_steampunk>();
			TabSprajt("More", menjac.Elementi_za_pozadine[3].transform, 0f, -10f, "Pozadina", 1);
			Celebwood(menjac.Elementi_za_pozadine[4].transform);

			// The tab: the map that scrolls, five places (pin and cloud), a backdrop for the swipe.
			var ik = HUD.GetComponent<InterfejsKontroler>();
			var tab = ik.holder_World;
			var k = tab.Add<Kontroler_World_interfejs>();
			k.Kontroler_Glavni_Interfejs = HUD;
			k.obj_menjaj_pozadine = pozadine;
			k.niz_indekasa_dugmica = Enumerable.Range(0, 5).ToArray();
			k.otkljucane_pozadine = new[] { false, false, true, false, false };
			k.imena_pozadina = imenaPozadina;
			k.dno = -1f;
			var mapa = Scena.Obj("Mapa", tab.transform);
			k.obj_koji_se_pomera = mapa.transform;
			k.niz_pinova = new GameObject[5];
			k.niz_oblacica = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				var mesto = Scena.Obj("Mesto_" + i, mapa.transform, -26f + 13f * i, i % 2 == 0 ? 2f : -4f, 0f);
				var ma = mesto.Add<Animation>();
				ma.playAutomatically = false;
				ma.AddClip("Otkljucavanje", 1.2f);
				var pin = Scena.Button("Pin_" + i, mesto.transform, 0f, 0f, 0f, 6f, 6f, false);
				pin.Add<Animation>().AddClip("Anim_pin_poz_" + (i + 1), 1f).wrapMode = WrapMode.Loop;
				var izgled = Scena.Obj("Izgled", pin.transform);
				Scena.Obj("Obican", izgled.transform);
				Scena.Obj("Izabran", izgled.transform, false);
				Scena.EasyText("Ime", mesto.transform, imenaPozadina[i], 0f, -4f, -0.1f);
				k.niz_pinova[i] = pin;
				k.niz_oblacica[i] = Scena.Button("Oblak_" + i, mesto.transform, 0f, 0f, -0.2f, 7f, 7f);
				Scena.EasyText("Cena", k.niz_oblacica[i].transform, "5000", 0f, 0f, -0.1f);
			}
			k.clickable_obj = k.niz_pinova.Concat(k.niz_oblacica).Select(g => g.transform)
				.Concat(new[] { Scena.Button("Pozadina_Mape", mapa.transform, 0f, -1f, 1f, 66f, 26f).transform }).ToArray();
			// The sparks where a bought place opens (each spark switches itself off).
			k.Efekat_za_otkljucavanje = Scena.Bazen("Efekat_Otkljucavanja", tab.transform, 1f, c =>
			{
				c.Add<ParticleEmitter>();
				c.Add<ParticleRenderer>();
				var s = c.Add<ParticleEmiterSortingLayers>();
				s.ime_lejera = "Interfejs";
				s.rb_u_lejeru = 30;
			});
			// The menu's lower edge, shown while the map is closed.
			k.bez_maska_dole = TabSprajt("bez_maska_dole", Meni.transform, 0f, -18f, "Interfejs", 21, true);
		}
	}
}
