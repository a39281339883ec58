// The "Inventory" tab (Kontroler_Inventory_interfejs): the 34 items (20 that craft weapons, 14 that
// craft dictators) in a list that scrolls, each slot with its picture, mark and count; beside it the
// marked item's big picture, its count, and Buy (diamonds) and Sell (coins) with their prices.
// Also the weapons' damage settings (KontrolerDamageOruzja) on the weapons' controller.
using System.Linq;
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// What an item costs in diamonds (the prices EkranAssembleLikova reckons with); it sells for 30 coins a diamond.
		static readonly int[] ceneItema = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
			33, 34, 35, 36, 22, 33, 34, 66, 33, 35, 67, 68, 36, 69 };

		static partial void Inventory()
		{
			var ik = HUD.GetComponent<InterfejsKontroler>();
			var tab = ik.holder_Inventory;
			var k = tab.Add<Kontroler_Inventory_interfejs>();
			k.Kontroler_Interfejs = HUD;
			k.cene_kupovina_itema = ceneItema;
			k.cene_prodaja_itema = ceneItema.Select(c => 30 * c).ToArray();
			k.dno = -1.6f;
			k.vrh = 5f;

			// The list: six slots a row, a backdrop behind them for the swipe, masks over its edges.
			var lista = Scena.Obj("Lista_Itema", tab.transform);
			k.obj_koji_se_pomera = lista.transform;
			int n = ceneItema.Length;
			var slotovi = new Transform[n + 1];
			k.obelezivaci_itema = new GameObject[n];
			k.kolicine_itema_text = new TextMesh[n];
			for (int i = 0; i < n; i++)
			{
				var s = Scena.Button("Item_" + i, lista.transform, -30f + 6.5f * (i % 6), 10f - 4.6f * (i / 6), 0f, 5.5f, 4f);
				Scena.Obj("Slika", s.transform);
				k.obelezivaci_itema[i] = Scena.Obj("Obelezivac", s.transform, false);
				k.kolicine_itema_text[i] = Scena.Text("Kolicina", s.transform, "0", 1.8f, -1.4f, -0.1f);
				slotovi[i] = s.transform;
			}
			slotovi[n] = Scena.Button("Pozadina_Liste", lista.transform, -13.75f, -1.5f, 1f, 40f, 30f).transform;
			k.clickable_obj = slotovi;
			TabSprajt("Maska_Gore", tab.transform, -13.75f, 13f, "Interfejs", 20, true);
			TabSprajt("Maska_Dole", tab.transform, -13.75f, -16f, "Interfejs", 20, true);

			// The marked item: its big picture and count, Buy and Sell with their prices.
			var detalji = Scena.Obj("Detalji", tab.transform, 20f, 0f, 0f);
			var slika = Scena.Obj("Velika_Slika", detalji.transform, 0f, 6f, 0f);
			k.velike_slike_itema = Enumerable.Range(0, n).Select(i => Scena.Obj("Item_" + i, slika.transform, false)).ToArray();
			k.kolicina_itema_na_slici_text = Scena.Text("Kolicina", detalji.transform, "", 0f, 1f, -0.1f);
			k.dugme_Buy = Scena.Button("dugme_Buy", detalji.transform, -5.5f, -8f, -0.5f, 8f, 3f).transform;
			k.dugme_Sell = Scena.Button("dugme_Sell", detalji.transform, 5.5f, -8f, -0.5f, 8f, 3f).transform;
			k.cena_kupovina_text = Scena.Text("Cena", k.dugme_Buy, "", 0f, 0f, -0.1f);
			k.cena_prodaja_text = Scena.Text("Cena", k.dugme_Sell, "", 0f, 0f, -0.1f);

			// The weapons' damage settings, kept with the weapons' controller.
			GlavnaOruzja.Add<KontrolerDamageOruzja>();
		}
	}
}
