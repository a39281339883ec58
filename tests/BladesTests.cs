// Weapons, part 2: blades and melee, thrown weapons and traps, used as a player does after choosing
// them; physics' contacts with the doll are reported through the host ("hit"). Screen points: the
// world point (x, y) of the room is the screen point (640 + 18x, 360 + 18y).
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BladesTests
	{
		/// <summary>
		/// Chooses the weapon of that rig index as the weapon menu does, then lets 0.1 s of game
		/// time pass before anything is played.
		/// </summary>
		static void Izaberi(int indeks)
		{
			Scena1.GlavnaOruzja.GetComponent<Kontroler0GlavniOruzja>().PromeniOruzjeParam(indeks);
			Igra.Wait(0.1f);
		}

		/// <summary>
		/// The player's coin count, read from the saved key "br_novcica".
		/// </summary>
		static int Novcici { get { return PlayerPrefs.GetInt("br_novcica"); } }

		// How many hits the doll took while these commands were played (each pays 2 coins).
		static int Pogoci(params string[] komande)
		{
			int pre = Novcici;
			Igrac.Do(komande);
			// The 0.2 s wait lets the coins paid for the last contact be counted.
			Igra.Wait(0.2f);
			// This is integer division, so a gain of 4 coins is 2 hits, and an odd gain rounds
			// down.
			return (Novcici - pre) / 2;
		}

		/// <summary>
		/// These are the controller families whose rigs the sweep below drives: each one's weapon
		/// and its upgrade.
		/// </summary>
		static readonly string[] porodice = { "KontrolerMac", "KontrolerVatreniMac", "KontrolerSpikyRod", "KontrolerTapHold", "KontrolerTapHoldAim",
			"KontrolerTapHoldMecanim", "KontrolerSamoPostavi", "KontrolerKamenjeLepeza", "KontrolerBumerang", "KontrolerKlopka", "KontrolerVilica",
			"KontrolerGiljotina", "KontrolerZombiRuka", "KontrolerTrampolina" };

		/// <summary>
		/// The parent's name tells where a part sits: in its rig, dropped in the scene, or fired
		/// out of its holder.
		/// </summary>
		static Transform Roditelj(string ime) { return Igra.Find(ime).transform.parent; }

		// One weapon of each kind: chosen, then used as the player does until it touches the doll's head once.
		[Theory]
		[InlineData(122, "tap 280 360|down Motka|move 640 360|hit Motka Mglava 80")]   // KontrolerMac, dropped by KontrolerMotke
		[InlineData(35, "tap 280 360|down Motka|move 640 360|hit Motka Mglava 80")]    // KontrolerSpikyRod
		[InlineData(121, "down Motka|move 500 300|hit Motka Mglava 80")]               // KontrolerVatreniMac
		[InlineData(26, "tap 280 360|down Kugla|hit Kugla Mglava 50")]                 // mace: MojDrag, KontrolerBuzdovanDamage
		[InlineData(12, "down 370 270|hit Noz Mglava 50")]                             // KontrolerTapHold + KontrolerSvetleciMac
		[InlineData(9, "down 370 270|hit Burgija Mglava 50")]                          // KontrolerRTestera
		[InlineData(109, "down 370 270|hit Metla Mglava 50")]                          // KontrolerPrateciMac
		[InlineData(42, "down 370 270|hit Sabljarka Mglava 50")]                       // tempPomeranjeOruzja + KontrolerSwordfish
		[InlineData(127, "down 370 270|hit Testera Mglava 50")]                        // KontrolerTapHoldAim + KontrolerMotornaTestera
		[InlineData(37, "down 370 270|hit Kosa Mglava 50")]                            // KontrolerScythe
		[InlineData(90, "down 370 270|hit Rukavica Mglava 50")]                        // KontrolerBokserskaRukavica
		[InlineData(126, "down 370 270|hit Secivo Mglava 50")]                         // KontrolerTapHoldMecanim + DetektujUdaracNaLikaIJavi2
		[InlineData(107, "down 370 270|hit Dlan Mglava 50")]                           // ... + DetektujUdaracNaLikaIJaviObjektu
		[InlineData(0, "tap 1000 324|wait 3.1|hit Zvezda_0 Mglava 50")]                // KontrolerSamoPostavi + KontrolerShurikeni
		[InlineData(5, "tap 1000 324|hit Lepeza_0 Mglava 50")]                         // KontrolerKamenjeLepeza + KontrolerLepeza
		[InlineData(30, "tap 1000 324|hit Koplje_0 Mglava 50")]                        // spears
		[InlineData(28, "tap 694 324|hit Bumerang_0 Mglava 50")]                       // KontrolerBumerang + KontrolerBumerangAmmo
		[InlineData(94, "tap 694 324|hit Bumerang_0 Mglava 50")]                       // ... + KontrolerBumerangAmmo12
		[InlineData(106, "tap 694 324|hit Klopka_0 Mglava 50|hit Zubi_D Mglava 50")]    // KontrolerKlopka + KontrolerKlopka1
		[InlineData(33, "tap 694 324|hit Vilica_0 Mglava 50")]                         // KontrolerVilica
		[InlineData(104, "tap 694 324|hit Detekcija Mglava 50|hit Sec Mglava 50")]      // guillotine
		[InlineData(101, "tap 694 324")]                                              // KontrolerZombiRuka: its reach holds the head
		[InlineData(102, "tap 694 324|hit Platno Mglava 50")]                          // KontrolerTrampolina
		public void WeaponHurtsTheDollOnce(int indeks, string komande)
		{
			Igrac.PosleTutoriala();
			Izaberi(indeks);
			int health = KontrolerHealth.Health;
			// Each case pays exactly one hit: 2 coins and 20 health.
			Assert.Equal(1, Pogoci(komande.Split('|')));
			Assert.Equal(health - 20, KontrolerHealth.Health);
		}

		[Fact]
		public void EveryRigOfTheAreaIsUsedWithoutAnError()
		{
			Igrac.PosleTutoriala();
			int greske = Igrac.Greske;
			// Both indexes of every weapon in the listed families: the plain one and the upgrade.
			var indeksi = Host.Oruzja.Sva.Where(o => porodice.Contains(o.Porodica)).SelectMany(o => new[] { o.Indeks, o.IndeksUpgrade }).ToList();
			int k = 0;
			foreach (int i in indeksi)
			{
				Izaberi(i);
				// Presses go on a grid of 12 columns, 90 px apart from x 100, and 4 rows, 60 px
				// apart from y 60. For example, k = 13 gives (190, 120). After 48 weapons the rows
				// repeat.
				int x = 100 + 90 * (k % 12), y = 60 + 60 * (k++ / 12 % 4);
				Igrac.Do("down " + x + " " + y, "wait 0.5", "up " + x + " " + y, "wait 0.5");
			}
			// No weapon may log a new error while it is used.
			Assert.Equal(greske, Igrac.Greske);
		}

		[Fact]
		public void DraggedSwordsHurtOnlyFastAndAHeldUpgradedSwordFiresItsNails()
		{
			Igrac.PosleTutoriala();
			// The torch sword follows the finger, its ends kept on the screen (DrziMotkuUnutra).
			Izaberi(121);
			Igrac.Do("down Motka", "move 1279 360", "wait 0.1");
			// Screen x 1279 is world x 35.5 ((1279 - 640) / 18). The sword's centre stays at 35.48
			// and its ends at 35.6 or less.
			Assert.Equal(35.48f, Igra.Find("Motka").transform.position.x, 2);
			Assert.All(new[] { "Ivica_Gore", "Ivica_Dole" }, i => Assert.True(Igra.Find("Motka/" + i).transform.position.x <= 35.6f));
			Igrac.Do("up 1279 360");
			// KontrolerMac: a contact below relative speed 70 only pushes the doll.
			Izaberi(122);
			// A relative speed of 50 is below 70: the doll is pushed and no coin is paid.
			Assert.Equal(0, Pogoci("tap 280 360", "down Motka", "move 640 360", "hit Motka Mglava 50", "up 640 360"));
			// KontrolerSpikyRod: the rod hurts only while dragged fast (its speed over 150).
			Izaberi(35);
			// Rig names carry the index plus one: index 35 is Motka_36, 122 is Motka_123, 31 is
			// Oruzje_32.
			Assert.Equal(0, Pogoci("tap 280 180", "down Motka_36/Motka", "move 400 180", "hit Motka_36/Motka Mglava 80"));
			Assert.Equal(1, Pogoci("move 1000 180", "hit Motka_36/Motka Mglava 80", "up 1000 180"));
			// Held again when 6 s have passed since that hit, it fires its nails; 15 s later they are back in it.
			Igrac.Do("down Motka_36/Motka", "wait 6");
			// A nail under the rig itself has left Ekseri, so it has been fired.
			Assert.Equal("Motka_36", Roditelj("Motka_36/Ekser_0").name);
			Igrac.Do("up", "wait 15");
			Assert.Equal("Ekseri", Roditelj("Motka_36/Motka/Ekseri/Ekser_0").name);
			// The upgraded sword still held 5 s after a hit fires its nails; one let go keeps them.
			Izaberi(203);
			Assert.Equal(1, Pogoci("tap 280 540", "down Motka_204/Motka", "move 640 540", "hit Motka_204/Motka Mglava 80"));
			// With Pogoci's 0.2 s, this is 4.8 s after the hit and the nails are still in place.
			// The next 0.3 s brings it to 5.1 s.
			Igra.Wait(4.6f);
			Assert.Equal("Ekseri", Roditelj("Motka_204/Motka/Ekseri/Ekser_0").name);
			Igra.Wait(0.3f);
			Assert.Equal("Motka_204", Roditelj("Motka_204/Ekser_0").name);
			Igrac.Do("up 640 540");
			Izaberi(209);
			// This sword is let go before 5 s have passed, so after 5.5 s its nails are still in
			// Ekseri.
			Igrac.Do("tap 1000 540", "down Motka_210/Motka", "move 640 540", "hit Motka_210/Motka Mglava 80", "up 640 540", "wait 5.5");
			Assert.Equal("Ekseri", Roditelj("Motka_210/Motka/Ekseri/Ekser_0").name);
		}

		[Fact]
		public void DroppedSwordAndPlacedMaceGoBackToTheirRigsAfter180sUntouched()
		{
			Igrac.PosleTutoriala();
			Izaberi(122);
			Igrac.Do("tap 280 360", "down Motka", "up 280 360");
			Izaberi(26);
			Igrac.Do("tap 820 360", "down Kugla", "up 820 360");
			Assert.Equal("Motka_123", Roditelj("Motka").name);
			Assert.Equal("Buzdovan_27", Roditelj("Buzdovan").name);
			// After 170 s the placed mace is still in the scene. The 10.2 s that follow bring it
			// to 180.2 s, past 180.
			Igra.Wait(170f);
			Assert.Equal("Buzdovan_27", Roditelj("Buzdovan").name);
			Igra.Wait(10.2f);
			Assert.Equal("Oruzje_123", Roditelj("Oruzje_123/Motka").name);
			Assert.False(Igra.Find("Oruzje_27/Buzdovan").activeSelf);
			// The sword can be dropped again.
			Izaberi(122);
			// Once back in its rig, the sword answers a tap as before.
			Igrac.Do("tap 280 180");
			Assert.Equal("Motka_123", Roditelj("Motka").name);
		}

		[Fact]
		public void UpgradedMaceSwingsThreeHeadsAndTakesTheNormalMaceBack()
		{
			Igrac.PosleTutoriala();
			Izaberi(26);
			Igrac.Do("tap 280 360");
			Izaberi(208);
			Igrac.Do("tap 820 360");
			// Choosing the upgrade took the normal mace out of its rig Buzdovan_27, leaving it
			// empty.
			Assert.Equal(0, Igra.Find("Buzdovan_27").transform.childCount);
			Assert.Equal(1, Pogoci("down Kugla_2", "hit Kugla_3 Mglava 50"));
			// Let go, the mace hurts nobody; swung by its handle, it hurts over relative speed 30.
			Assert.Equal(0, Pogoci("up 820 360", "hit Kugla_1 Mglava 50"));
			Assert.Equal(0, Pogoci("down Drska", "hit Kugla_1 Mglava 25"));
			Assert.Equal(1, Pogoci("hit Kugla_1 Mglava 40", "up 820 360"));
		}

		[Fact]
		public void GloveAndMecanimWeaponsHitAgainOnlyWhenTheirClipsAllow()
		{
			Igrac.PosleTutoriala();
			// KontrolerBokserskaRukavica: after a hit the next punch's event Dozvoli allows one more.
			Izaberi(90);
			// The second contact in the same punch pays nothing.
			Assert.Equal(1, Pogoci("down 370 270", "hit Rukavica Mglava 50", "hit Rukavica Mglava 50"));
			Assert.Equal(1, Pogoci("wait 1", "hit Rukavica Mglava 50", "up 370 270"));
			// KontrolerTapHoldMecanim: OmoguciDamage at each strike, before the 1 s wait has passed.
			Izaberi(126);
			Assert.Equal(1, Pogoci("down 370 270", "hit Secivo Mglava 50"));
			Assert.Equal(1, Pogoci("wait 0.45", "hit Secivo Mglava 50", "up 370 270"));
			Assert.False(Igra.Find("Oruzje_127/Nebeski_Mac").activeSelf);
		}

		[Fact]
		public void UpgradedFanFliesApartAndUpgradedSpearFliesAsThree()
		{
			Igrac.PosleTutoriala();
			// Six taps at x 1100, from y 650 down by 72: 650, 578, 506, 434, 362, 290.
			var taps = Enumerable.Range(0, 6).Select(k => "tap 1100 " + (650 - 72 * k)).ToArray();
			Izaberi(200);
			Igrac.Do(taps);
			Assert.Equal(1, Pogoci("hit Lepeza_5/Secivo_2 Mglava 50"));
			// All its blades stick in the head.
			Assert.Equal(5, Igra.Find("Mglava").transform.Cast<Transform>().Count(t => t.name.StartsWith("Secivo_")));
			Izaberi(212);
			var koplja = Scena1.Rig(212).GetComponent<KontrolerKamenjeLepeza>().nizLepeza;
			Igrac.Do(taps.Take(5).ToArray());
			// Each of the first five taps sends one spear.
			Assert.Equal(5, koplja.Count(t => t.gameObject.activeSelf));
			Igrac.Do(taps[5]);
			// The sixth tap sends three at once: 5 + 3 = 8 spears in the air.
			Assert.Equal(8, koplja.Count(t => t.gameObject.activeSelf));
		}

		[Fact]
		public void AStarGoesBackAfterItsThrowsAndServesAgainLater()
		{
			Igrac.PosleTutoriala();
			Izaberi(31);
			var zvezda = Igra.Find("Oruzje_32/Zvezda_0");
			Igrac.Do("tap 1000 324");
			Igra.Wait(15.5f);
			// Parked star: inactive and back under rig 31's own transform.
			Assert.False(zvezda.activeSelf);
			Assert.Same(Scena1.Rig(31).transform, zvezda.transform.parent);
			// Its throws (InvokeRepeating) went on while it was away: set again, it is thrown again.
			Igra.Wait(15f);
			// Five taps at x 1000, from y 324 up by 72.
			Igrac.Do(Enumerable.Range(0, 5).Select(k => "tap 1000 " + (324 + 72 * k)).ToArray());
			Igra.Wait(2f);
			Assert.True(zvezda.activeSelf);
			Assert.Equal(1, Pogoci("wait 1", "hit Aktivne/Zvezda_0 Mglava 50"));
		}

		[Fact]
		public void TrapsBiteOnlyWhenSetAndTheirRulesHold()
		{
			Igrac.PosleTutoriala();
			// The bear trap's teeth bite only once the doll's touch has closed them, and once.
			Izaberi(106);
			// Teeth that the doll has not yet closed do not bite.
			Assert.Equal(0, Pogoci("tap 694 324", "hit Zubi_D Mglava 50"));
			Assert.Equal(1, Pogoci("hit Klopka_0 Mglava 50", "hit Zubi_L Mglava 50", "hit Zubi_D Mglava 50"));
			// A tap sets up the nearest guillotine.
			Izaberi(104);
			Igrac.Do("tap 280 324");
			// Of the three guillotines, only the first child is set up by a tap at (280, 324).
			Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(j => Scena1.Rig(104).transform.GetChild(j).gameObject.activeSelf));
			// A zombie hand far from the doll grabs nothing.
			Izaberi(101);
			// Screen x 1150 is about world x 28, far to the doll's right.
			Assert.Equal(0, Pogoci("tap 1150 324"));
			// Upgraded jaws bite once and explode when they let go (5 s).
			Izaberi(235);
			Assert.Equal(1, Pogoci("tap 694 324", "hit Vilica_0 Mglava 50", "hit Vilica_0 Mglava 50"));
			// Five seconds later the jaws let go, and the explosion is a second hit.
			Assert.Equal(1, Pogoci("wait 5"));
		}
	}
}
