using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The tutorial (job 22): its 20 steps from a first launch, played as a player, and its Skip button.
	public class TutorialTests
	{
		static void Korak(int n) { Assert.Equal(n, Tutorial.korak_tutoriala); }
		static bool Aktivan(string ime) { return Igra.Find(ime).activeInHierarchy; }
		static int Ostvareno(int misija) { return PlayerPrefsX.GetIntArray("niz_ostvareno")[misija]; }

		[Fact]
		public void FirstLaunchPlaysTheTwentyStepsToTheEnd()
		{
			Igrac.Novo();
			Igra.Wait(1f);
			int greske = Igrac.Greske;
			Korak(1);
			Assert.False(Aktivan("dugme_on"));
			// 1: take the doll; the menu's turn comes 7 s later.
			Igra.Do("down Mglava");
			Igra.Do("up Mglava");
			Igra.Do("wait 7.5");
			Korak(2);
			// 2: open the menu (on the Everyday list); 3: choose the bow.
			Igra.Do("tap dugme_on");
			Igra.Do("wait 1");
			Korak(3);
			Igra.Do("tap Holder_Pesnicka/Skrol/Kartica_5");
			Igra.Do("wait 1.5");
			Korak(4);
			Assert.Equal(87, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.False(Aktivan("Interfejs_Glavni/Interfejs"));
			// 4: shoot the doll, every arrow takes 90; the first hit shows the praise board.
			Igra.Do("down 280 450");
			Igra.Do("wait 0.7");
			Igra.Do("hit Oruzje_88/U_Letu/Strela Lutka/Mglava 50");
			Assert.Equal(310, KontrolerHealth.Health);
			Assert.Equal(Spisak_Tekstova.specijalni_tekstovi[4], Igrac.Nadji<EasyFontTextMesh>("Tutorial_Cetvrti_Korak/Tabla/Tekst").Text);
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_88/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_88/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_88/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_88/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("up 280 450");
			Igra.Do("wait 1");
			Korak(5);
			Assert.Equal(0, KontrolerHealth.Health);
			// 5: a heart brings him back; 6: missions; 7: collect the kill; 8: close (on to 13).
			Igra.Do("tap dugme_Lives");
			Igra.Do("wait 1");
			Korak(6);
			Assert.Equal(400, KontrolerHealth.Health);
			Igra.Do("tap dugme_Missions");
			Igra.Do("wait 1");
			Korak(7);
			Igra.Do("tap Slot_0/Misija_1");
			Igra.Do("wait 1.5");
			Korak(8);
			Igra.Do("tap EkranMissions/dugme_back");
			Igra.Do("wait 1.5");
			Korak(13);
			Assert.True(Aktivan("dugme_on"));
			// 13: the menu again; 14: upgrade mode; 15: upgrade the bow (100 coins).
			Igra.Do("tap dugme_on");
			Igra.Do("wait 1.5");
			Korak(14);
			Igra.Do("tap dugme_upgrade");
			Igra.Do("wait 0.5");
			Korak(15);
			Assert.False(Aktivan("Dugme_Skip_Tutorial"));
			int novcici = PlayerPrefs.GetInt("br_novcica");
			Igra.Do("tap Holder_Pesnicka/Skrol/Kartica_5");
			Igra.Do("wait 1.5");
			Korak(16);
			Assert.Equal(223, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.Equal(novcici - 100, PlayerPrefs.GetInt("br_novcica"));
			Assert.True(PlayerPrefsX.GetBoolArray("upgradeovana_4")[5]);
			// 16: kill with the upgraded bow; 17: the arrow points at the item that the first death dropped.
			Igra.Do("down 280 450");
			Igra.Do("wait 0.7");
			Igra.Do("hit Oruzje_224/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_224/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_224/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_224/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("wait 0.4");
			Igra.Do("hit Oruzje_224/U_Letu/Strela Lutka/Mglava 50");
			Igra.Do("up 280 450");
			Igra.Do("wait 1");
			Korak(17);
			Assert.Equal(Igra.Find("Item_0").transform.position, Igra.Find("Tutorial_Sedamnaesti_Korak/Strelica").transform.position);
			// 17: take the item (it opens the inventory); 18: the Weapon tab; 19: the saw; 20: assemble it.
			Igra.Do("tap Item_0");
			Igra.Do("wait 1.5");
			Korak(18);
			Assert.True(Aktivan("holder_Inventory"));
			Igra.Do("tap dugme_Weapon");
			Igra.Do("wait 1");
			Korak(19);
			Igra.Do("tap Holder_Sekirce/Skrol/Kartica_6");
			Igra.Do("wait 1");
			Korak(20);
			Assert.True(Aktivan("EkranAssemble"));
			Igra.Do("tap EkranAssemble/dugme_assemble");
			Igra.Do("wait 1.5");

			Assert.True(Tutorial.kraj_tutoriala);
			Assert.Equal(21, PlayerPrefs.GetInt("Korak_tut"));
			Assert.Equal(1, PlayerPrefs.GetInt("tutorial_zavrsen"));
			Assert.False(Aktivan("Tutorial"));
			Assert.True(PlayerPrefsX.GetBoolArray("sklapanje_u_toku_1")[6]);
			Assert.True(Aktivan("EkranAssembling"));
			Assert.Equal(1, Ostvareno(2));
			Assert.True(Aktivan("dugme_on") && Aktivan("dugme_Lives") && Aktivan("dugme_Missions"));
			Assert.Equal(greske, Igrac.Greske);
		}

		[Fact]
		public void SkipEndsTheTutorialBeforeStep15AndIsGoneFromStep15On()
		{
			Igrac.Novo();
			Igra.Wait(1f);
			Igrac.Do("down Mglava", "up Mglava", "wait 7.5");
			Korak(2);
			Igrac.Do("tap Dugme_Skip_Tutorial", "wait 1");
			Assert.True(Tutorial.kraj_tutoriala);
			Assert.Equal(21, PlayerPrefs.GetInt("Korak_tut"));
			Assert.Equal(1, PlayerPrefs.GetInt("tutorial_zavrsen"));
			Assert.False(Aktivan("Tutorial"));
			Assert.Equal(1, Ostvareno(2));
			Assert.True(Aktivan("dugme_on") && Aktivan("dugme_Lives") && Aktivan("dugme_Missions"));

			// Step 15 (the upgrade button's own call brings it): the button is gone, a tap there does nothing.
			Igrac.Novo();
			Igra.Wait(1f);
			Igra.Find("Tutorial").SendMessage("Kliknuo_Na_Dugme_Upgrade");
			Assert.False(Aktivan("Dugme_Skip_Tutorial"));
			Igrac.Do("tap Dugme_Skip_Tutorial", "wait 1");
			Korak(15);
			Assert.False(Tutorial.kraj_tutoriala);
			Assert.False(PlayerPrefs.HasKey("tutorial_zavrsen"));
			Assert.True(Aktivan("Tutorial_Petnaesti_Korak"));
		}
	}
}
