// Scene 1, the menu: the panel that slides down over the room (InterfejsKontroler on the HUD), its
// five tabs, the HUD's +coins/+diamonds and Free buttons, and the Weapon tab's category buttons
// (InterfejsOruzja). Screen layout, in world units (x -35.5..35.5, y -20..20): HUD row at y 17,
// main tabs at y 12.5, category tabs down the left edge, the catalogue's cards to the right of them.
using UnityEngine;

namespace Host
{
	public static partial class Scena1
	{
		// The categories' tab buttons, in the order of the lists (Blades, Guns, Bombs, Everyday, Funny).
		static readonly string[] dugmiciKategorija = { "dugme_Sekirce", "dugme_Pistoljce", "dugme_Dinamit", "dugme_Pesnicka", "dugme_Buzda" };

		static partial void Menu()
		{
			var ik = HUD.GetComponent<InterfejsKontroler>();
			var meni = Meni.transform;

			// The slide: PadaInterfejs plays forward when the panel is shown, backward when it closes.
			var animirani = ik.Animirani_deo_dijaloga.gameObject;
			animirani.Add<Animation>().AddClip("PadaInterfejs", 1f);
			HUD.GetComponent<SrediInterfejs>().AnimiraniDeoDijaloga = ik.Animirani_deo_dijaloga;
			// The panel's plate, behind every UI button (z -100) and in front of the room: it takes the taps
			// that miss the menu's buttons, so they do not reach the doll or the weapons.
			Scena.Button("Pozadina_Interfejsa", animirani.transform, 0f, 0f, 30f, 71f, 40f);

			// The main tabs.
			ik.dugme_Weapon = Scena.Button("dugme_Weapon", meni, -24f, 12.5f, -1f, 10f, 3.5f).transform;
			ik.dugme_Celeb = Scena.Button("dugme_Celeb", meni, -12f, 12.5f, -1f, 10f, 3.5f).transform;
			ik.dugme_World = Scena.Button("dugme_World", meni, 0f, 12.5f, -1f, 10f, 3.5f).transform;
			ik.dugme_Inventory = Scena.Button("dugme_Inventory", meni, 12f, 12.5f, -1f, 10f, 3.5f).transform;
			ik.dugme_Shop = Scena.Button("dugme_Shop", meni, 24f, 12.5f, -1f, 10f, 3.5f).transform;
			// Free coins in the menu (opens the shop's free offers); greyed while no video is offered.
			var free = Scena.Button("Free_Dugme_Interfejs", meni, 32.5f, 12.5f, -1f, 4f, 3.5f);
			ik.Free_Dugme_Interfejs = free.transform;
			ik.Dugme_Free_U_Interfejsu = new[] { free.Add<SpriteRenderer>() };

			// HUD: +coins and +diamonds beside the counters (the icon bounces), Free coins shown on offer.
			var hud = HUD.transform;
			ik.dugme_plus_novcici = Scena.Button("dugme_plus_novcici", hud, 8f, 17f, 0f, 3f, 3f).transform;
			Scena.Obj("Ikona", ik.dugme_plus_novcici);
			ik.dugme_plus_dijamanti = Scena.Button("dugme_plus_dijamanti", hud, 14f, 17f, 0f, 3f, 3f).transform;
			Scena.Obj("Ikona", ik.dugme_plus_dijamanti);
			ik.dugme_free_na_glavnom_ekranu = Scena.Button("dugme_free_na_glavnom_ekranu", hud, 22f, 17f, 0f, 3f, 3f, false);
			ik.kontroler_Health = Health;
			// The platform's video answers show or hide the Free buttons through Komunikacija.
			Komunikacija.GetComponent<Komunikacija>().Interfejs_ = HUD;
			ik.Tutorial_GO = Tutorial;

			// The Weapon tab: one button per category; each shows its list (SkrolInterfejs) and hides the others.
			var io = ik.holder_Weapon.Add<InterfejsOruzja>();
			var dugmici = new Transform[5];
			for (int k = 0; k < 5; k++)
				dugmici[k] = Scena.Button(dugmiciKategorija[k], ik.holder_Weapon.transform, -30f, 7f - 4f * k, -1f, 8f, 3.5f).transform;
			io.dugme_Sekirce = dugmici[0];
			io.dugme_Pistoljce = dugmici[1];
			io.dugme_Dinamit = dugmici[2];
			io.dugme_Pesnicka = dugmici[3];
			io.dugme_Buzda = dugmici[4];
			io.Holder_Aktivno_Sekirce = Katalog[0].gameObject;
			io.Holder_Aktivno_Pistoljce = Katalog[1].gameObject;
			io.Holder_Aktivno_Dinamit = Katalog[2].gameObject;
			io.Holder_Aktivno_Pesnicka = Katalog[3].gameObject;
			io.Holder_Aktivno_Buzda = Katalog[4].gameObject;
		}
	}
}
