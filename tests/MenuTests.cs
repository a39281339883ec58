// The menu (InterfejsKontroler, InterfejsOruzja) and the weapons catalogue (SkrolInterfejs, the
// first-use hints, EkranAssemble / EkranAssembling), played through the host's scene 1.
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Coins start at 10000 after PosleTutoriala, as the asserts show. In these tests the
	/// per-category prefs keys carry the catalogue index plus one: Katalog[1] pairs with
	/// otkljucana_2, and Katalog[3] with upgradeovana_4. Blades use _1.
	/// </summary>
	public class MenuTests
	{
		static bool Aktivan(string ime) { return Igra.Find(ime).activeInHierarchy; }
		/// <summary>
		/// Reads a saved bool array, one flag per card slot of a category.
		/// </summary>
		static bool[] Niz(string kljuc) { return PlayerPrefsX.GetBoolArray(kljuc); }
		static int Novcici { get { return PlayerPrefs.GetInt("br_novcica"); } }

		// Opens the menu, shows a category and taps one of its cards.
		static void Kartica(string kategorija, int slot)
		{
			// The menu is opened anew each time. The 0.6 s wait lets the tap's result settle
			// before the asserts read prefs and objects.
			Igrac.Do("tap dugme_on", "tap " + kategorija, "tap Kartica_" + slot);
			Igra.Wait(0.6f);
		}

		[Fact]
		public void MenuSlidesInSwitchesTabsAndCategoriesAndSlidesOut()
		{
			Igrac.PosleTutoriala();
			var slide = Igra.Find("Animirani_deo_dijaloga").GetComponent<Animation>();
			Igra.Do("tap dugme_on");
			Assert.True(Aktivan("Interfejs"));
			Assert.True(slide.IsPlaying("PadaInterfejs"));
			// The menu opens on the Weapon tab with the blades category shown.
			Assert.True(Aktivan("holder_Weapon") && Aktivan("Holder_Sekirce"));
			Igra.Do("tap dugme_Celeb");
			Assert.True(Aktivan("holder_Celeb"));
			Assert.False(Aktivan("holder_Weapon"));
			Igra.Do("tap dugme_Inventory");
			Assert.True(Aktivan("holder_Inventory"));
			Assert.False(Aktivan("holder_Celeb"));
			Igrac.Do("tap dugme_Weapon", "tap dugme_Buzda");
			Assert.True(Aktivan("holder_Weapon") && Aktivan("Holder_Buzda"));
			// Choosing a category hides the other four category holders.
			Assert.False(Aktivan("Holder_Sekirce") || Aktivan("Holder_Pistoljce") || Aktivan("Holder_Dinamit") || Aktivan("Holder_Pesnicka"));
			Igra.Do("tap dugme_off");
			// Closing plays the opening clip backwards (negative speed), and the menu stays active
			// while it does.
			Assert.True(slide.IsPlaying("PadaInterfejs") && slide["PadaInterfejs"].speed < 0f);
			Assert.True(Aktivan("Interfejs"));
			// Opened again at the shop while it slides out, it stays open.
			Igra.Do("tap dugme_plus_novcici");
			Igra.Wait(0.5f);
			// The shop tap during the slide-out leaves the menu open on the shop holder.
			Assert.True(Aktivan("Interfejs") && Aktivan("holder_Shop"));
			Igra.Do("tap dugme_off");
			Igra.Wait(0.5f);
			// With no other tap, the second close hides the menu within 0.5 s.
			Assert.False(Aktivan("Interfejs"));
		}

		[Fact]
		public void TapOnAnUnlockedCardEquipsItsWeaponAndTheHintShowsOnlyTheFirstTime()
		{
			Igrac.PosleTutoriala();
			// The throwing axe (blades, slot 0, rig 0), bought: the blades' hint shows on its first use.
			Kartica("dugme_Sekirce", 0);
			Assert.Equal(0, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.True(Aktivan("Uputstvo_1_noz"));
			// aktivirano_0 becomes 1 after this first use of the blades.
			Assert.Equal(1, PlayerPrefs.GetInt("aktivirano_0"));
			// The grenade (bombs, slot 0, rig 71) in between: its own hint replaces the blade's.
			Kartica("dugme_Dinamit", 0);
			Assert.Equal(71, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.True(Aktivan("Uputstvo_1_granata"));
			Assert.False(Aktivan("Uputstvo_1_noz"));
			int novcici = Novcici;
			// Second use of the axe: no hint, no coins taken, and the menu closes.
			Kartica("dugme_Sekirce", 0);
			Assert.Equal(0, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.True(Scena1.Rig(0).activeSelf);
			Assert.False(Scena1.Rig(71).activeSelf);
			Assert.False(Aktivan("Uputstvo_1_noz"));
			Assert.Equal(novcici, Novcici);
			Assert.False(Aktivan("Interfejs"));
		}

		[Fact]
		public void BuyingALockedWeaponTakesItsPriceUnlocksAndEquipsIt()
		{
			Igrac.PosleTutoriala();
			int cena = Scena1.Katalog[1].cene_oruzja[2];
			Kartica("dugme_Pistoljce", 2);
			// The price comes from Katalog[1].cene_oruzja[2] and is subtracted from the starting
			// 10000.
			Assert.Equal(10000 - cena, Novcici);
			Assert.True(Niz("otkljucana_2")[2]);
			// Only slot 2 is unlocked in that category.
			Assert.Equal(1, Niz("otkljucana_2").Count(b => b));
			Assert.Equal(46, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.True(Scena1.Rig(46).activeSelf);
		}

		[Fact]
		public void UpgradeMarksTheWeaponTakesItsPriceRaisesTheBonusAndCountsTheMission()
		{
			Igrac.PosleTutoriala();
			// The bow (everyday, slot 5): bought, then upgraded (upgraded rig 223, upgrade mission 1).
			Kartica("dugme_Pesnicka", 5);
			int novcici = Novcici;
			var bar = Scena1.KontrolerHealth.bar_u_interfejsu;
			// Before the upgrade the interface bar is at 0.1 in y.
			Assert.Equal(0.1f, bar.localScale.y, 3);
			Igrac.Do("tap dugme_on", "tap dugme_upgrade");
			// Upgrade mode marks the bought card with its upgrade look.
			Assert.True(Aktivan("Holder_Pesnicka/Skrol/Kartica_5/Izgled_Upgrade"));
			Igra.Do("tap Kartica_5");
			Igra.Wait(0.6f);
			Assert.True(Niz("upgradeovana_4")[5]);
			// The upgrade price is Katalog[3].cene_upgrade_a[5].
			Assert.Equal(novcici - Scena1.Katalog[3].cene_upgrade_a[5], Novcici);
			Assert.Equal(223, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.True(Scena1.Rig(223).activeSelf);
			Assert.True(bar.localScale.y > 0.4f);
			var misije = Igrac.Nadji<Misije_Glavna>("Misije_Glavna");
			// The one mission of type Tip_F counts this upgrade once.
			Assert.Equal(1, misije.opisi.First(o => o.tip_misije == Misije_Glavna.Opisi_Misija.Tipovi_Misija.Tip_F).trenutno_ostvareno);
			// Its card now equips the upgraded rig.
			Kartica("dugme_Pesnicka", 5);
			Assert.Equal(223, PlayerPrefs.GetInt("selektovanoOR"));
			// The second tap equips rig 223 and takes no more coins.
			Assert.Equal(novcici - Scena1.Katalog[3].cene_upgrade_a[5], Novcici);
		}

		[Fact]
		public void CraftingTakesItemsAndCoinsCountsDownAndFinishesAtOnceForDiamonds()
		{
			Igrac.PosleTutoriala();
			// The saw (blades, slot 6) needs 2 of item 3, 2 of item 15, 3 of item 0.
			var itemi = new int[20];
			// Item 7 is extra, to show that crafting leaves unneeded items alone.
			itemi[3] = 2; itemi[15] = 2; itemi[0] = 3; itemi[7] = 1;
			PlayerPrefsX.SetIntArray("itemi_inventar", itemi);
			Kartica("dugme_Sekirce", 6);
			Assert.True(Aktivan("EkranAssemble"));
			Assert.True(Aktivan("EkranAssemble/dugme_assemble"));
			Igra.Do("tap dugme_assemble");
			Igra.Wait(0.6f);
			// Assembling costs 1000 coins.
			Assert.Equal(10000 - 1000, Novcici);
			// Items 0 and 3 are used up, and item 7 keeps its 1.
			Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 1 }, PlayerPrefsX.GetIntArray("itemi_inventar").Take(8));
			Assert.True(Niz("sklapanje_u_toku_1")[6]);
			// While crafting is in progress, the weapon is not yet unlocked.
			Assert.False(Niz("otkljucana_1")[6]);
			Assert.False(Aktivan("EkranAssemble"));
			Assert.True(Aktivan("EkranAssembling"));
			Assert.True(Aktivan("Holder_Sekirce/Skrol/Kartica_6/Tajmer"));
			Igra.Wait(3f);
			var vreme = Igrac.Nadji<EkranAssembling>("EkranAssembling").tekst.Text;
			// After 3 s the countdown reads 59 minutes and some fifty seconds.
			Assert.Matches("^59m 5[0-9]s$", vreme);
			Assert.Contains("59m", Igrac.Nadji<EasyFontTextMesh>("Kartica_6/Tajmer/Vreme").Text);
			// The saved remaining time, over 3500 s, is what the countdown shows.
			Assert.True(PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_1")[6] > 3500f);
			// Closed, it opens again from the card while the weapon is being crafted.
			Igra.Do("tap EkranAssembling/dugme_back");
			Igra.Wait(0.6f);
			Assert.False(Aktivan("EkranAssembling"));
			Igra.Do("tap Kartica_6");
			Assert.True(Aktivan("EkranAssembling"));
			Assert.False(Aktivan("EkranAssemble"));
			int dijamanti = PlayerPrefs.GetInt("br_dijamanata");
			// Skipping costs one diamond, unlocks the saw, clears the in-progress flag, equips rig
			// 127 and closes both screens.
			Igra.Do("tap EkranAssembling/dugme_skip");
			Igra.Wait(2f);
			Assert.Equal(dijamanti - 1, PlayerPrefs.GetInt("br_dijamanata"));
			Assert.True(Niz("otkljucana_1")[6]);
			Assert.False(Niz("sklapanje_u_toku_1")[6]);
			Assert.Equal(127, PlayerPrefs.GetInt("selektovanoOR"));
			Assert.True(Scena1.Rig(127).activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("assembling_oruzje"));
			Assert.False(Aktivan("EkranAssembling"));
			Assert.False(Aktivan("Interfejs"));
		}

		[Fact]
		public void WithItemsMissingOnlyTheDiamondSkipIsOfferedAndAssembleStartsNothing()
		{
			Igrac.PosleTutoriala();
			Kartica("dugme_Sekirce", 6);
			// Without the items, the assemble button is hidden and only the skip is offered.
			Assert.False(Aktivan("EkranAssemble/dugme_assemble"));
			Assert.True(Aktivan("EkranAssemble/dugme_skip"));
			Assert.Equal("127", Igrac.Nadji<EkranAssemble>("EkranAssemble").text_cena_skipa.Text);
			Igra.Do("tap EkranAssemble/dugme_assemble");
			Igra.Wait(1f);
			// Tapping the hidden button takes no coins and starts no crafting.
			Assert.Equal(10000, Novcici);
			Assert.False(Niz("sklapanje_u_toku_1")[6]);
			Assert.False(Aktivan("EkranAssembling"));
			// The back key closes the dialog; the list is as it was.
			Igra.Do("key Escape");
			Igra.Wait(0.6f);
			Assert.False(Aktivan("EkranAssemble"));
			Assert.True(Aktivan("Holder_Sekirce/Skrol/Kartica_6/Cena"));
		}

		[Fact]
		public void WithTooFewCoinsBuyAndUpgradeOpenTheShopAndTakeNothing()
		{
			Igrac.PosleTutoriala();
			// The axe is equipped first, so selektovanoOR is 0 before the coins drop to 50.
			Kartica("dugme_Sekirce", 0);
			PlayerPrefs.SetInt("br_novcica", 50);
			Kartica("dugme_Sekirce", 1);
			// With 50 coins, tapping locked slot 1 opens the shop instead of buying.
			Assert.True(Aktivan("Interfejs") && Aktivan("holder_Shop"));
			Assert.False(Aktivan("holder_Weapon"));
			Assert.False(Niz("otkljucana_1")[1]);
			Igrac.Do("tap dugme_Weapon", "tap dugme_upgrade", "tap Kartica_0");
			Igra.Wait(0.6f);
			Assert.True(Aktivan("holder_Shop"));
			// The upgrade tap on slot 0 also opens the shop and upgrades nothing.
			Assert.False(Niz("upgradeovana_1")[0]);
			Assert.Equal(50, Novcici);
			Assert.Equal(0, PlayerPrefs.GetInt("selektovanoOR"));
		}

		[Fact]
		public void InUpgradeModeALockedCardIsNotBoughtAndTheModeEnds()
		{
			Igrac.PosleTutoriala();
			Igrac.Do("tap dugme_on", "tap dugme_upgrade");
			// In upgrade mode, a locked card shows its Maska.
			Assert.True(Aktivan("Holder_Sekirce/Skrol/Kartica_4/Maska"));
			Igra.Do("tap Kartica_4");
			Igra.Wait(0.6f);
			Assert.Equal(10000, Novcici);
			Assert.False(Niz("otkljucana_1")[4]);
			// Tapping the locked card buys nothing and ends upgrade mode, so the mask goes away
			// while the menu stays open.
			Assert.False(Aktivan("Holder_Sekirce/Skrol/Kartica_4/Maska"));
			Assert.True(Aktivan("Interfejs"));
			// Out of the mode, the same tap buys it.
			Igra.Do("tap Kartica_4");
			Igra.Wait(0.6f);
			Assert.True(Niz("otkljucana_1")[4]);
		}
	}
}
