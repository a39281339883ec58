// The "Shop" tab (Kontroler_Shop_interfejs): a strip of offers that swipes sideways. Its children
// 0..10 are the covers over the eleven store packs (the shop takes them off), child 11 the pack cards
// (double coins, five diamond packs, five coin packs, hearts for diamonds), children 12..18 the free
// offers that Sredi_Shop lines up: video for diamonds, like, tweet, video for coins, like 2, follow,
// VK. Every card is a frame, a picture and a label (they start a swipe) and a button; clickable_obj
// holds all 76 in the order of the shop's switch. Komunikacija sends the shop its effects and the
// free offers' state; the HUD gets the free-coins button's layout (RasporedDugmicaAndroid).
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// One card of the strip at x (the strip's units): frame, picture, label and button.
		static Transform ShopKartica(Transform[] klik, Transform parent, string ime, float x, float y, int dugme, int[] delovi, string natpis, string cena)
		{
			var okvir = Scena.Button(ime, parent, x, y, 0f, 3.3f, 5f);
			var slika = Scena.Button("Slika", okvir.transform, 0f, 0.9f, -0.1f, 2f, 1.8f);
			var opis = Scena.Button("Natpis", okvir.transform, 0f, -0.6f, -0.1f, 2.6f, 0.7f);
			Scena.EasyText("Tekst", opis.transform, natpis, 0f, 0f, -0.1f);
			var d = Scena.Button("dugme", okvir.transform, 0f, -1.8f, -0.2f, 2.8f, 1f);
			Scena.EasyText("Cena", d.transform, cena, 0f, 0f, -0.1f);
			klik[delovi[0]] = okvir.transform;
			klik[delovi[1]] = slika.transform;
			klik[delovi[2]] = opis.transform;
			klik[dugme] = d.transform;
			return okvir.transform;
		}

		static partial void Shop()
		{
			var ik = HUD.GetComponent<InterfejsKontroler>();
			var tab = ik.holder_Shop;
			var k = tab.Add<Kontroler_Shop_interfejs>();
			var kom = Komunikacija.GetComponent<Komunikacija>();
			kom.Shop_Interfejs = tab;
			// While the platform shows an ad, a collider over the whole screen takes the taps.
			kom.Kolajder_Za_Chartboost = Scena.Button("Kolajder_Za_Chartboost", UI.transform, 0f, 0f, -15f, 72f, 41f, false);

			// The strip: 1.6 times the tab's units, its left end at x -38.6 (levo_kraj) puts the packs on
			// the left half of the screen and the free offers from the middle to the right.
			var sadrzaj = Scena.Obj("Sadrzaj", tab.transform, 5f, 0f, 0f);
			sadrzaj.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
			var ponude = Scena.Obj("Ponude", sadrzaj.transform, -38.6f, 0f, 0f);
			k.obj_koji_se_pomera = ponude.transform;
			var klik = new Transform[76];
			for (int i = 0; i < 11; i++) Scena.Obj("Pokrivac_" + i, ponude.transform, 16.1f + 3.5f * (i % 6), i < 6 ? 3.2f : -3.2f, -0.5f);
			var paketi = Scena.Obj("Paketi", ponude.transform);
			// The packs in the order of the switch (42..53), with their tier of store price (cene_txt) and
			// whether buying them ends the ads (Velika_Kupovina: no_more_ads badges).
			string[] imena = { "Double_Coins", "Chest_of_Diamonds", "Pile_of_Diamonds", "Bag_of_Diamonds", "Cup_of_Diamonds", "Vault_of_Diamonds",
				"Mountain_of_Coins", "Stash_of_Coins", "Heap_of_Coins", "Hoard_of_Coins", "Bank_of_Coins", "Hearts_of_Life" };
			string[] kolicine = { "x2 coins", "32000", "1000", "6000", "14000", "100000", "220000", "7000", "45000", "100000", "700000", "5 hearts" };
			int[] cenaRb = { 0, 4, 1, 2, 3, 5, 9, 6, 7, 8, 10, -1 };
			var cene = new EasyFontTextMesh[11];
			var bezReklama = new System.Collections.Generic.List<GameObject>();
			var tekstovi = new System.Collections.Generic.List<EasyFontTextMesh>();
			for (int i = 0; i < 12; i++)
			{
				var karta = ShopKartica(klik, paketi.transform, imena[i], 16.1f + 3.5f * (i % 6), i < 6 ? 3.2f : -3.2f, 42 + i,
					new[] { 3 * i, 3 * i + 1, 3 * i + 2 }, kolicine[i], i == 11 ? "35" : "Buy");
				tekstovi.Add(karta.GetChild(1).GetChild(0).GetComponent<EasyFontTextMesh>());
				if (cenaRb[i] >= 0) cene[cenaRb[i]] = karta.GetChild(2).GetChild(0).GetComponent<EasyFontTextMesh>();
				if (i != 2 && i != 7 && i != 11) bezReklama.Add(Scena.Obj("No_more_ads", karta, 1.2f, 2f, -0.3f));
			}
			// The free offers (children 12..18), placed by Sredi_Shop; their buttons and parts in the switch.
			string[] slobodne = { "Video_za_dijamante", "Lajk", "Tvit", "Video_za_novcice", "Lajk_2", "Zaprati", "Rusko_govno" };
			int[] dugmad = { 54, 55, 59, 63, 67, 75, 71 };
			int[][] delovi = { new[] { 36, 37, 38 }, new[] { 56, 57, 58 }, new[] { 60, 61, 62 }, new[] { 64, 65, 66 },
				new[] { 68, 69, 70 }, new[] { 39, 40, 41 }, new[] { 72, 73, 74 } };
			string[] nagrade = { "100 diamonds", "100 diamonds", "100 diamonds", "700 coins", "100 diamonds", "100 diamonds", "100 diamonds" };
			for (int i = 0; i < 7; i++)
				tekstovi.Add(ShopKartica(klik, ponude.transform, slobodne[i], 38.27f, -1.9f, dugmad[i], delovi[i], nagrade[i], "Free")
					.GetChild(1).GetChild(0).GetComponent<EasyFontTextMesh>());
			k.clickable_obj = klik;
			k.cene_txt = cene;
			k.no_more_ads = bezReklama.ToArray();
			k.tekstovi = tekstovi.ToArray();

			// Where the coins, diamonds and hearts fly when they are added, and their particles.
			var zaglavlje = Scena.Obj("Zaglavlje", tab.transform, 0f, 11f, 0f);
			k.slicica_novcici = Scena.Obj("Slicica_novcici", zaglavlje.transform, -12f, 0f, 0f).transform;
			k.slicica_dijamanti = Scena.Obj("Slicica_dijamanti", zaglavlje.transform, 0f, 0f, 0f).transform;
			k.slicica_srca = Scena.Obj("Slicica_srca", zaglavlje.transform, 12f, 0f, 0f).transform;
			System.Func<string, PoolBoy> cestice = ime => Scena.Bazen(ime, tab.transform, 0.8f, c =>
			{
				c.Add<ParticleEmitter>();
				c.Add<ParticleRenderer>();
				var s = c.Add<ParticleEmiterSortingLayers_2>();
				s.ime_lejera = "Interfejs";
				s.rb_u_lejeru = 40;
			});
			k.partikli_novcici = cestice("Partikli_novcici");
			k.partikli_dijamanti = cestice("Partikli_dijamanti");
			k.partikli_srca = cestice("Partikli_srca");

			// The main screen's free-coins button (built with the menu): hidden at start on this layout, shown when a video is there.
			var raspored = HUD.Add<RasporedDugmicaAndroid>();
			raspored.dugme_free_coins = ik.dugme_free_na_glavnom_ekranu;
			raspored.dugmici = new Transform[0];
		}
	}
}
