/*
 * Drives the doll as a player does: dragging it, hitting it through weapon calls or reported room
 * contacts, killing and reviving it, collecting what its death drops, and checking what lands in
 * PlayerPrefs and on screen. Udari bypasses physics by sending Damage straight to KontrolerHealth,
 * so the health, coin, mission and level rules can be checked with exact numbers. Several tests
 * write PlayerPrefs first and then relaunch with Igrac.Ponovo, because the scene reads those
 * values only when it starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class DollTests
	{
		/// <summary>
		/// Looked up again on every access, so it always names the doll of the current launch.
		/// </summary>
		static KontrolerLutke Lutka { get { return Igrac.Nadji<KontrolerLutke>("Lutka"); } }

		// Hits from a weapon: the weapon's own call to KontrolerHealth (r_b 2: damage 20, 2 coins).
		static void Udari(int puta, int rb = 2)
		{
			for (int i = 0; i < puta; i++) Igra.Find("KontrolerHealth").SendMessage("Damage", rb);
		}

		static int Pref(string key) { return PlayerPrefs.GetInt(key); }
		/// <summary>
		/// With the stub PlayerPrefsX, a missing key gives an empty array, and the index then
		/// throws.
		/// </summary>
		static int Ostvareno(int misija) { return PlayerPrefsX.GetIntArray("niz_ostvareno")[misija]; }
		/// <summary>
		/// This counts objects active in the hierarchy, i.e. the coins, items or diamonds still
		/// flying.
		/// </summary>
		static int Leti(Transform[] niz) { return niz.Count(t => t.gameObject.activeInHierarchy); }

		static void GlavaNa(float x, float y)
		{
			Vector3 glava = Igra.ScreenPoint(Igra.Find("Mglava"));
			// Screen positions are compared to one decimal place.
			Assert.Equal(x, glava.x, 1);
			Assert.Equal(y, glava.y, 1);
		}

		[Fact]
		public void PressingOnTheDollHooksItToTheDraggerAndAHardLandingOnTheHeadHurts()
		{
			Igrac.Novo();
			Igra.Wait(1f);
			var joint = Scena1.Dragger.GetComponent<SpringJoint>();
			Igrac.Do("down Mglava", "move 700 300");
			Assert.Same(Igra.Find("Mglava").GetComponent<Rigidbody>(), joint.connectedBody);
			// Screen "700 300" is room point ((700 - 640) / 18, (300 - 360) / 18) = (3.33, -3.33).
			Assert.Equal(3.33f, Scena1.Dragger.transform.position.x, 1);
			Assert.Equal(-3.33f, Scena1.Dragger.transform.position.y, 1);
			// The head follows the finger and stays where it is let go.
			GlavaNa(700f, 300f);
			Igrac.Do("up");
			Igra.Wait(0.02f);
			Assert.Null(joint.connectedBody);
			GlavaNa(700f, 300f);
			Igrac.Do("hit Mglava patos 150");
			Assert.Equal(310, KontrolerHealth.Health);
			// The tutorial was told (Kliknuo_Na_Lika): its second step comes 7 s later.
			Igra.Wait(7f);
			Assert.Equal(2, Tutorial.korak_tutoriala);
		}

		[Fact]
		public void DamageFollowsTheTableScalesTheBarAndPaysQuadrupleCoins()
		{
			Igrac.PosleTutoriala();
			PlayerPrefs.SetInt("quadruple_coins", 1);
			// A coin mission among the three enabled ones.
			int misija = Array.FindIndex(Scena1.Misije.GetComponent<Misije_Glavna>().opisi, o => o.tip_misije == Misije_Glavna.Opisi_Misija.Tipovi_Misija.Tip_D);
			// Missions 0 and 1 plus the coin mission are enabled. The relaunch makes the scene
			// read them.
			PlayerPrefsX.SetIntArray("niz_omogucenih", new[] { 0, 1, misija });
			Igrac.Ponovo();
			Igra.Wait(1f);
			int novcici = Pref("br_novcica");
			// Weapon 64 burns: the doll reddens from the second hit on.
			Udari(2, 64);
			Assert.Equal(360, KontrolerHealth.Health);
			// Two hits at 2 coins each, multiplied by 4, give 16 coins. The same 16 counts toward
			// the coin mission.
			Assert.Equal(novcici + 16, Pref("br_novcica"));
			Assert.Equal((novcici + 16).ToString(), Scena1.KontrolerHealth.br_novcica_text.text);
			Assert.Equal(16, Ostvareno(misija));
			// Health 360 is 0.9 of 400, and 7.2 is 0.9 of 8.
			Assert.Equal(7.2f, Scena1.KontrolerHealth.zeleno.localScale.x, 3);
			Assert.NotEqual(Color.white, Lutka.elementi[0].color);
			Igra.Wait(0.6f);
			// Exactly one speech cloud is up 0.6 s after the hits, and it carries text.
			var oblak = Lutka.niz_oblaka.Single(o => o.activeSelf);
			Assert.NotEqual("", Igrac.Nadji<EasyFontTextMesh>(oblak.name + "/Tekst").Text);
		}

		[Fact]
		public void AtZeroHealthTheDollDiesCountsItAndRevivesAfter18Seconds()
		{
			Igrac.PosleTutoriala();
			int greske = Igrac.Greske;
			// Twenty hits of 20 take health from 400 to 0. The first death gives 10 xp, level 2,
			// death count 1 and progress 1 on mission 0, and it drops an item.
			Udari(20);
			Assert.Equal(0, KontrolerHealth.Health);
			Assert.True(Lutka.Oci[3].activeSelf);
			Assert.Equal(10, Pref("br_xp"));
			Assert.Equal(2, Pref("lvl_igraca"));
			Assert.Equal(1, Pref("brojac_smrti"));
			Assert.Equal(1, Ostvareno(0));
			Assert.True(Igra.Find("Item_0").activeInHierarchy);
			GameControl.control.Load();
			Assert.Equal(10, GameControl.control.cloud_xp);
			// A dead doll takes no more hits.
			int novcici = Pref("br_novcica");
			Udari(1);
			// A hit on the dead doll pays no coins.
			Assert.Equal(novcici, Pref("br_novcica"));
			Igra.Wait(17.5f);
			// The doll is still dead at 17.5 s and revived at 400 by 18.5 s.
			Assert.Equal(0, KontrolerHealth.Health);
			Igra.Wait(1f);
			Assert.Equal(400, KontrolerHealth.Health);
			Assert.True(Lutka.Oci[0].activeSelf);
			Assert.Equal(greske, Igrac.Greske);
		}

		[Fact]
		public void TheLivesButtonRevivesTheDeadDollForOneHeart()
		{
			Igrac.PosleTutoriala();
			Udari(20);
			Igrac.Do("tap dugme_Lives");
			Assert.Equal(400, KontrolerHealth.Health);
			// The hearts go from the default 10 to 9, and the on-screen counter follows.
			Assert.Equal(9, Pref("br_ozivljavanja"));
			Assert.Equal("9", Scena1.KontrolerHealth.br_ozivljavanja_text.text);
			Assert.Equal(1, Ostvareno(1));
		}

		[Fact]
		public void HoldingOverFlyingCoinsCollectsThemAndReleasingOverTheItemStoresIt()
		{
			Igrac.PosleTutoriala();
			Udari(20);
			Igra.Wait(1f);
			var kh = Scena1.KontrolerHealth;
			int leti = Leti(kh.niz_novcica), novcici = Pref("br_novcica");
			Assert.True(leti > 0);
			// Holding one second over a coin collects every coin still flying, not just the one
			// pressed.
			Igrac.Do("down Novcic_0");
			Igra.Wait(1f);
			Igrac.Do("up");
			Assert.Equal(novcici + leti, Pref("br_novcica"));
			Assert.Equal(0, Leti(kh.niz_novcica));
			int item = Pref("dobijeni_item");
			Igrac.Do("tap Item_0");
			// The item's slot is looked up in the two inventories joined end to end. A sum of 1
			// shows nothing else was stored.
			var inventar = PlayerPrefsX.GetIntArray("itemi_inventar").Concat(PlayerPrefsX.GetIntArray("itemi_inventar_za_likove")).ToArray();
			Assert.Equal(1, inventar[item]);
			Assert.Equal(1, inventar.Sum());
			Assert.False(Igra.Find("Item_0").activeInHierarchy);
		}

		[Fact]
		public void TheFifthLevelShowsItsDialogAndADiamondShower()
		{
			Igrac.PosleTutoriala();
			// 90 xp starts at level 4. The death's 10 xp brings it to 100 and level 5.
			PlayerPrefs.SetInt("br_xp", 90);
			Igrac.Ponovo();
			Igra.Wait(1f);
			Assert.Equal(4, Pref("lvl_igraca"));
			Udari(20);
			Assert.Equal(5, Pref("lvl_igraca"));
			Assert.Contains("5", Igra.Show("EkranYouReachedLevel"));
			Assert.True(Scena1.EkranReachedLevel.activeSelf);
			Igra.Wait(1f);
			int dijamanti = Pref("br_dijamanata");
			// Twenty diamonds fly. Holding over one collects all twenty, and Agree closes the
			// dialog within a second.
			Assert.Equal(20, Leti(Scena1.KontrolerHealth.niz_dijamanata));
			Igrac.Do("down Dijamant_0");
			Igra.Wait(1f);
			Igrac.Do("up", "tap dugme_Agree");
			Assert.Equal(dijamanti + 20, Pref("br_dijamanata"));
			Igra.Wait(1f);
			Assert.False(Scena1.EkranReachedLevel.activeSelf);
		}

		[Fact]
		public void ResumeHealsForTheTimeAwayAndAfterTenMinutesAsksForAnAd()
		{
			Igrac.PosleTutoriala();
			Udari(5);
			// In the background no frames run; 4.5 real seconds away heal one step (4) on the way back.
			Igrac.Do("pause", "wait 4.5");
			Assert.Equal(300, KontrolerHealth.Health);
			Igrac.Do("resume");
			Assert.Equal(304, KontrolerHealth.Health);

			int pre = Igrac.Ispis.Count;
			Igrac.Do("pause");
			// Backdating the stored pause time by 11 minutes passes the ten-minute mark. The ad
			// request shows up as the WinGame stub's printed line.
			PlayerPrefs.SetString("vreme_pauziranja", DateTime.Now.AddMinutes(-11).ToString());
			Igrac.Do("resume");
			var izlaz = Igrac.Ispis.Skip(pre).ToList();
			Assert.Equal(304, KontrolerHealth.Health);
			Assert.Contains("WinGame: no ad shown (place 2)", izlaz);
			Assert.DoesNotContain(izlaz, l => l.StartsWith("Error"));
		}

		[Fact]
		public void APressOnEmptySpaceChangesNothing()
		{
			Igrac.PosleTutoriala();
			// All PlayerPrefs are snapshotted so that any change at all from the empty presses
			// fails the test.
			string pre = Igra.Prefs(null);
			int greske = Igrac.Greske;
			Igrac.Do("tap 1100 150", "down 1100 150", "move 1000 100", "up 1000 100");
			Igra.Wait(0.5f);
			Assert.Equal(pre, Igra.Prefs(null));
			Assert.Equal(400, KontrolerHealth.Health);
			Assert.Null(Scena1.Dragger.GetComponent<SpringJoint>().connectedBody);
			Assert.Equal(greske, Igrac.Greske);
		}

		// ------------------------------------------------------------ the rules the jobs rest on
		[Fact]
		public void OnlyAHeadHitOnTheRoomFasterThan100HurtsAndNotAgainWithin2_5Seconds()
		{
			Igrac.PosleTutoriala();
			// These contacts do not hurt: the floor at 90 is below 100, and the left arm is not
			// part of the room.
			Igrac.Do("hit Mglava patos 90", "hit Mglava RukaL 150");
			Assert.Equal(400, KontrolerHealth.Health);
			// The left wall hurts, and the floor right after it does not, because it falls within
			// 2.5 s.
			Igrac.Do("hit Mglava LeviZid 150", "hit Mglava patos 150");
			Assert.Equal(380, KontrolerHealth.Health);
			Igra.Wait(2.5f);
			Igrac.Do("hit Mglava plafon 150");
			Assert.Equal(360, KontrolerHealth.Health);
		}

		[Fact]
		public void ItemsDropOnTheListedDeathsThenOnTheFirstTwoOfEveryTen()
		{
			Igrac.PosleTutoriala();
			var itemi = Scena1.KontrolerHealth.niz_itema;
			var posle = new List<int>();
			foreach (int smrt in new[] { 2, 3, 13, 21 })
			{
				// The counter is set one below each listed death, so that death brings it to
				// exactly that number. Lives revives the doll between rounds, and items already
				// dropped keep counting.
				PlayerPrefs.SetInt("brojac_smrti", smrt - 1);
				Udari(20);
				posle.Add(Leti(itemi));
				Igrac.Do("tap dugme_Lives");
			}
			// Items so far after deaths 2, 3 (listed), 13 and 21 (past the list: the 1st and 2nd of every ten).
			Assert.Equal(new[] { 0, 1, 1, 2 }, posle);
		}

		[Fact]
		public void LivesWithoutHeartsOpensTheShopAndWhileAliveSpendsNothing()
		{
			Igrac.PosleTutoriala();
			Igrac.Do("tap dugme_Lives");
			// Tapped while alive, Lives leaves the hearts at their default of 10 and does not open
			// the shop.
			Assert.Equal(10, PlayerPrefs.GetInt("br_ozivljavanja", 10));
			Assert.False(Igra.Find("holder_Shop").activeInHierarchy);
			PlayerPrefs.SetInt("br_ozivljavanja", 0);
			Igrac.Ponovo();
			Igra.Wait(1f);
			Udari(20);
			// With no hearts, the doll stays dead and the shop opens instead.
			Igrac.Do("tap dugme_Lives");
			Assert.Equal(0, KontrolerHealth.Health);
			Assert.Equal(0, Pref("br_ozivljavanja"));
			Assert.True(Igra.Find("holder_Shop").activeInHierarchy);
			Assert.Equal(3, Pref("novcici_dijamanti_free_ponude"));
		}
	}
}
