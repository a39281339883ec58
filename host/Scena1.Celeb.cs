// The "Celeb" tab: the eleven dictators' portraits (Kontroler_Likovi_interfejs on the tab), each with
// its unlocked look, its locked look (picture and padlock) and its crafting timer; the dialogs that
// craft a dictator (EkranAssembleLikova: items and 5000 coins; EkranAssemblingLikova: countdown and
// skip for diamonds). Also the dictators' legs (NakonKolizijeSkloniConstantForce) and the hinge
// variant of the doll's drag on the camera (MojDragHingeJoint).
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// A sorted sprite: the layer and order that SortingLayers/maska give its renderer.
		static GameObject TabSprajt(string ime, Transform parent, float x, float y, string lejer, int red, bool maska = false)
		{
			var go = Scena.Obj(ime, parent, x, y, 0f);
			go.Add<SpriteRenderer>();
			if (maska) { var m = go.Add<maska>(); m.imeLayera = lejer; m.no_sortingLayer = red; }
			else { var s = go.Add<SortingLayers>(); s.ime_lejera = lejer; s.rb_u_lejeru = red; }
			return go;
		}

		static partial void Celeb()
		{
			var ik = HUD.GetComponent<InterfejsKontroler>();
			var tab = ik.holder_Celeb;
			var k = tab.Add<Kontroler_Likovi_interfejs>();
			k.Kontroler_Glavni_Interfejs = HUD;
			k.Start_Za_Likove = Likovi;
			k.niz_indekasa_likova = Enumerable.Range(0, 11).ToArray();
			k.ime_diktatora = diktatori.Select(d => d.ToString()).ToArray();
			// Crafting takes 6 hours more for each next dictator (seconds); the first is always unlocked.
			k.potrebno_vreme_za_sklapanje = Enumerable.Range(0, 11).Select(i => 21600f * i).ToArray();
			k.dno = -1.6f;
			k.vrh = 5.5f;

			// The list that scrolls: four portraits a row, a backdrop behind them for the swipe, masks over its edges.
			var lista = Scena.Obj("Lista_Likova", tab.transform);
			k.obj_koji_se_pomera = lista.transform;
			var portreti = new Transform[12];
			k.Tajmeri = new GameObject[11];
			for (int i = 0; i < 11; i++)
			{
				var p = Scena.Button("Portret_" + i, lista.transform, -24f + 16f * (i % 4), 8f - 9f * (i / 4), 0f, 12f, 7.5f);
				Scena.Obj("Otkljucan", p.transform);
				var zakljucan = Scena.Obj("Zakljucan", p.transform, false);
				Scena.Obj("Slika", zakljucan.transform);
				Scena.Obj("Katanac", zakljucan.transform);
				var tajmer = Scena.Obj("Tajmer", p.transform, 0f, -2f, -0.2f, false);
				Scena.EasyText("Vreme", tajmer.transform, "", 0f, 0f, -0.1f);
				var t = tajmer.Add<Skripta_za_interfejs_tajmere_likovi>();
				t.interfejs_skripta = k;
				t.indeks = i;
				k.Tajmeri[i] = tajmer;
				Scena.EasyText("Ime", p.transform, diktatori[i].ToString(), 0f, -3f, -0.1f);
				portreti[i] = p.transform;
			}
			portreti[11] = Scena.Button("Pozadina_Liste", lista.transform, 0f, -1f, 1f, 66f, 30f).transform;
			k.clickable_obj = portreti;
			TabSprajt("Maska_Gore", tab.transform, 0f, 13f, "Interfejs", 20, true);
			TabSprajt("Maska_Dole", tab.transform, 0f, -16f, "Interfejs", 20, true);

			// EkranAssembleLikova, in front of the menu (its backdrop takes the taps meant for what lies behind
			// it; the back key closes it): the three items the dictator needs, his price in coins; Assemble
			// when every item is there, else Skip (the missing items for diamonds) in the same place.
			var sklapanje = Ekran(Scena.Dijalog("EkranAssembleLikova", Dijalozi.transform, -10f, 50f, 30f, "Pozadina_dijaloga", 1f));
			var e = sklapanje.Add<EkranAssembleLikova>();
			var st = sklapanje.transform;
			e.Interfejs_kontroler_likova = tab;
			e.ime_diktatora = Scena.EasyText("Ime_diktatora", st, "", 0f, 10f, -0.1f);
			e.slicica_oruzja = Scena.Slicice("Slicica_lika", st, -14f, 2f, 0f, "Lik_", 11);
			e.slicica_item_1 = Scena.Slicice("Item_1", st, -2f, 3f, 0f, "Item_", 14);
			e.slicica_item_2 = Scena.Slicice("Item_2", st, 6f, 3f, 0f, "Item_", 14);
			e.slicica_item_3 = Scena.Slicice("Item_3", st, 14f, 3f, 0f, "Item_", 14);
			e.text_koliko_od_koliko_item_1 = Scena.EasyText("Koliko_1", st, "", -2f, -1f, -0.1f);
			e.text_koliko_od_koliko_item_2 = Scena.EasyText("Koliko_2", st, "", 6f, -1f, -0.1f);
			e.text_koliko_od_koliko_item_3 = Scena.EasyText("Koliko_3", st, "", 14f, -1f, -0.1f);
			e.chekmarkovi = new[] { -2f, 6f, 14f }.Select((x, i) => Scena.Obj("Cekmark_" + (i + 1), st, x, 1f, -0.1f, false)).ToArray();
			var ekonomija = Scena.Obj("Ekonomija", st, 6f, -4f, 0f);
			e.Ekonomija = ekonomija.transform;
			e.text_cena_oruzja_u_novcicima = Scena.EasyText("Cena_novcici", ekonomija.transform, "", 0f, 0f, -0.1f);
			var assemble = Scena.Button("dugme_assemble", st, 6f, -8f, -0.5f, 10f, 3f);
			var skip = Scena.Button("dugme_skip", st, 6f, -8f, -0.5f, 10f, 3f, false);
			e.dugme_assemble = assemble.transform;
			e.dugme_skip = skip.transform;
			e.dugme_back = Scena.Button("dugme_back", st, 20f, 10f, -0.5f, 3f, 3f).transform;
			e.text_cena_skipa = Scena.EasyText("Cena_skipa", skip.transform, "", 0f, 0f, -0.1f);
			e.objekti_za_dugme_assemble = new[] { assemble };
			e.objekti_za_dugme_skip = new[] { skip };
			e.tekstovi_svi = new[] { Scena.EasyText("Natpis_assemble", assemble.transform, "Assemble", 0f, 0f, -0.1f) };

			// EkranAssemblingLikova: the time left, Skip for diamonds.
			var tok = Ekran(Scena.Dijalog("EkranAssemblingLikova", Dijalozi.transform, -10f, 50f, 30f, "Pozadina_dijaloga", 1f));
			var a = tok.Add<EkranAssemblingLikova>();
			var at = tok.transform;
			a.Skripta_Interfejs_Likovi = k;
			a.ime_diktatora = Scena.EasyText("Ime_diktatora", at, "", 0f, 10f, -0.1f);
			a.slicica_likova = Scena.Slicice("Slicica_lika", at, -8f, 2f, 0f, "Lik_", 11);
			a.tekst = Scena.EasyText("Preostalo_vreme", at, "", 8f, 2f, -0.1f);
			a.dugme_skip = Scena.Button("dugme_skip", at, 0f, -8f, -0.5f, 10f, 3f).transform;
			a.cena_txt = Scena.EasyText("Cena", a.dugme_skip, "", 0f, 0f, -0.1f);
			a.dugme_back = Scena.Button("dugme_back", at, 20f, 10f, -0.5f, 3f, 3f).transform;
			a.tekstovi_svi = new[] { Scena.EasyText("Natpis_skip", a.dugme_skip, "Skip", 0f, 1f, -0.1f) };
			k.Assemble_dijalog = sklapanje;
			k.Assembling_dijalog = tok;
			e.EkranAssembling = tok;

			// The dictators' legs carry a constant force (their prefabs, KontrolerLutke.delovi).
			foreach (var lik in Likovi.GetComponent<Start_Za_Likove>().prefab_objekti)
				foreach (var deo in lik.transform.GetChild(1).GetComponent<KontrolerLutke>().delovi)
					if (deo.GetComponent<ConstantForce>() != null) deo.gameObject.Add<NakonKolizijeSkloniConstantForce>();

			// The hinge variant of the drag, on the camera with its own dragger, standing by (the doll is
			// dragged by MojDrag's spring; this dragger stays off).
			var zglob = Scena.Obj("Dragger_Zglob", Kamera.transform, 0f, 0f, 150f, false);
			zglob.Add<Rigidbody>().isKinematic = true;
			zglob.Add<HingeJoint>();
			var hinge = Kamera.Add<MojDragHingeJoint>();
			hinge.dragger = zglob;
			hinge.forTouchScreen = true;
		}
	}
}
