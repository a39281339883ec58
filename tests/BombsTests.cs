// Weapons, part 3: bombs and explosives, chosen as the catalogue chooses them and used as a player
// uses them; contacts are reported with `hit` (nothing moves by itself).
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test starts its own launch through Izaberi, chooses one rig index, plays taps, drags
	/// and `hit` contacts, then checks the doll's health and what is active. A single hit takes
	/// health from 400 to 380.
	/// </summary>
	public class BombsTests
	{
		// A launch after the tutorial with the weapon of that rig index chosen.
		static void Izaberi(int indeks)
		{
			// Izaberi relaunches after the tutorial before choosing, so every test begins from
			// full health and an empty room, whatever an earlier test left.
			Igrac.PosleTutoriala();
			Scena1.GlavnaOruzja.GetComponent<Kontroler0GlavniOruzja>().PromeniOruzjeParam(indeks);
			Igra.Wait(0.1f);
		}

		// A point of the room on the screen (orthographic size 20 over 720 pixels: 18 pixels a unit).
		static string Tacka(float x, float y) { return (int)(640 + 18 * x) + " " + (int)(360 + 18 * y); }

		/// <summary>
		/// This uses activeInHierarchy, not activeSelf, so an object whose own flag is set still
		/// counts as inactive when a parent is switched off.
		/// </summary>
		static bool Aktivan(string ime) { return Igra.Find(ime).activeInHierarchy; }

		[Fact]
		public void TouchOnTheBackgroundPutsABombThereThatBlowsOnAHardHit()
		{
			Izaberi(85);
			// The drag runs down at "640 504", through "694 540", up at "730 576". The bomb stays
			// at the down point (0, 8), not where the finger ended.
			Igrac.Do("down " + Tacka(0, 8), "move " + Tacka(3, 10), "up " + Tacka(5, 12));
			Assert.Equal(new Vector3(0f, 8f, 0f), Igra.Find("Bombica").transform.position);
			Igrac.Do("hit Bombica Mglava 150");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(Aktivan("Bombica"));
		}

		[Fact]
		public void SwipeThrowsAStoneAlongItThatHurtsTheDoll()
		{
			Izaberi(82);
			// The points are (-18, 13) → "316 594", (-12, 10) → "424 540" and (-8, 8) → "496 504".
			// The stone is left at the release point and flies on along the swipe's x direction.
			Igrac.Do("down " + Tacka(-18, 13), "move " + Tacka(-12, 10), "up " + Tacka(-8, 8));
			var kamen = Igra.Find("Grudva");
			Assert.Equal(new Vector3(-8f, 8f, 0f), kamen.transform.position);
			Assert.True(kamen.GetComponent<Rigidbody>().velocity.x > 1000f);
			Igrac.Do("hit Grudva Mglava 50");
			Assert.Equal(380, KontrolerHealth.Health);
		}

		// Grab and fling: a tap brings the ammo into the finger, letting go throws it; a hard hit on the doll.
		[Theory]
		[InlineData(71, "Granata")]
		[InlineData(72, "Origami")]
		[InlineData(69, "Diskokugla")]
		[InlineData(70, "Vatromet")]
		[InlineData(97, "Armadilo")]
		[InlineData(112, "Dinamit")]
		[InlineData(83, "Molotov")]
		public void FlungAmmoHurtsTheDollOnceOnAHardHit(int indeks, string ime)
		{
			Izaberi(indeks);
			// The same short drag from (0, 8) to (2, 10) serves every ammo kind in the list. Only
			// the ammo's own object name differs in the contact.
			Igrac.Do("down " + Tacka(0, 8), "move " + Tacka(1, 9), "up " + Tacka(2, 10));
			Assert.True(Aktivan(ime));
			Igrac.Do("hit " + ime + " Mglava 150", "wait 0.2");
			Assert.Equal(380, KontrolerHealth.Health);
		}

		[Fact]
		public void GrenadeLosesItsPinAfterASecondIgnoresASoftHitAndBlowsOnItsFuse()
		{
			Izaberi(162);
			// After the tap and one second, the pin (Osigurac) is no longer kinematic, so physics
			// now moves it.
			Igrac.Do("tap " + Tacka(0, 8), "wait 1");
			Assert.False(Igra.Find("Osigurac").GetComponent<Rigidbody>().isKinematic);
			// The soft contact at 1 s does nothing. At 2.5 s the grenade is still whole, and by
			// 3.0 s its fuse has blown it, so the fuse ends between those two times.
			Igrac.Do("hit Granata Mglava 50", "wait 1.5");
			Assert.Equal(400, KontrolerHealth.Health);
			Assert.True(Aktivan("Granata"));
			Igrac.Do("wait 0.5");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(Aktivan("Granata"));
		}

		[Fact]
		public void ABlastFarFromTheDollHurtsNobodyAndTheBombGoesBack()
		{
			Izaberi(172);
			// Tacka(-30, 15) is "100 630", near the room's top-left corner. After 3.2 s the bomb
			// is gone and the holder U_sceni_86 has no children left.
			Igrac.Do("tap " + Tacka(-30, 15), "wait 3.2");
			Assert.Equal(400, KontrolerHealth.Health);
			Assert.False(Aktivan("Bombica"));
			Assert.Equal(0, Igra.Find("U_sceni_86").transform.childCount);
		}

		[Fact]
		public void PenguinNearTheDollThrowsCandyBombsThatHurtIt()
		{
			Izaberi(116);
			int greske = Igrac.Greske;
			// The penguin is set at "460 90". The error count is kept so the test can show the
			// candy bombs raised no error.
			Igrac.Do("tap " + Tacka(-10, -15), "wait 0.5");
			Assert.True(Aktivan("Bombona"));
			Igrac.Do("hit Bombona Mglava 50");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.Equal(greske, Igrac.Greske);
		}

		[Fact]
		public void RocketThroughTheTappedPointBlowsAfterFourSeconds()
		{
			Izaberi(79);
			// With no contact reported, only the rocket's timer can hurt: there is no damage at
			// 3.8 s and damage by 4.2 s.
			Igrac.Do("tap " + Tacka(0, -8), "wait 3.8");
			Assert.Equal(400, KontrolerHealth.Health);
			Igrac.Do("wait 0.4");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(Aktivan("Projektil"));
		}

		[Fact]
		public void NukeShedsItsShellsAndBlowsAfterFiveSecondsAndASecondOneFollows()
		{
			Izaberi(14);
			Igrac.Do("tap " + Tacka(8, -8), "wait 1");
			// After one second, two objects named Atomska are active at once.
			Assert.Equal(2, Engine.AllObjects().Count(g => g.name == "Atomska" && g.activeInHierarchy));
			Igrac.Do("wait 1.5");
			Assert.True(Aktivan("Sloj_3"));
			// The shell layer Sloj_3 shows at 2.5 s. The blast lands between 4.8 s and 5.1 s after
			// the tap.
			Igrac.Do("wait 2.3");
			Assert.Equal(400, KontrolerHealth.Health);
			Igrac.Do("wait 0.3");
			Assert.Equal(380, KontrolerHealth.Health);
		}

		[Fact]
		public void MarbleAtTheTappedXBlowsOnItsFiveSecondFuse()
		{
			Izaberi(76);
			Igrac.Do("tap " + Tacka(4, 4));
			// Only x comes from the tap: tapping (4, 4) puts the marble at (4, -30).
			Assert.Equal(new Vector3(4f, -30f, 0f), Igra.Find("Mermer").transform.position);
			Igrac.Do("wait 4.8");
			Assert.Equal(400, KontrolerHealth.Health);
			Igrac.Do("wait 0.3");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(Aktivan("Mermer"));
		}

		[Fact]
		public void MineArmedByItsFlagGoesOffWhenTheDollTouchesIt()
		{
			Izaberi(73);
			// The rig shows five mines. The test takes the one nearest x = 0, below the doll.
			var mine = Engine.AllObjects().Where(g => g.name == "LandMine" && g.activeInHierarchy).ToList();
			Assert.Equal(5, mine.Count);
			Assert.False(Aktivan("Mina"));
			var mina = mine.OrderBy(g => Mathf.Abs(g.transform.position.x)).First();
			// Its flag, below the doll's feet.
			Igrac.Do("tap " + Tacka(mina.transform.position.x, -17.7f));
			Assert.True(Aktivan("Mina"));
			// A contact speed of only 10 still sets the armed mine off, unlike the 150 that the
			// bombs above need.
			Igrac.Do("hit Mina NogaL 10");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(mina.activeInHierarchy);
		}

		[Fact]
		public void DroneDrivenByItsButtonBlowsNearTheDoll()
		{
			Izaberi(80);
			Igrac.Do("tap " + Tacka(8, 2), "wait 1.6");
			Assert.True(Aktivan("Dron_desno"));
			// Holding the drone's own button for 2 s drives it. Half a second after release, the
			// vehicle is within 6 units of the room's centre, and it blows within the next 3 s.
			Igrac.Do("down Dron_desno", "wait 2", "up Dron_desno", "wait 0.5");
			Assert.True(Mathf.Abs(Igra.Find("Vozilo").transform.position.x) < 6f);
			Igrac.Do("wait 3");
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(Aktivan("Dron_desno"));
		}

		[Fact]
		public void BirdDropsOnItsWayAndTheDroppingHurtsTheDoll()
		{
			Izaberi(99);
			// The bird takes 5 s after the tap to drop, then the dropping's contact alone hurts.
			Igrac.Do("tap " + Tacka(8, 2), "wait 5");
			Assert.True(Aktivan("Govance"));
			Igrac.Do("hit Govance Mglava 30");
			Assert.Equal(380, KontrolerHealth.Health);
		}

		[Fact]
		public void CatapultThrowsAStoneOnItsClipEvent()
		{
			Izaberi(74);
			// At 0.2 s the stone is not yet out. By 0.6 s the catapult's clip has thrown it.
			Igrac.Do("tap " + Tacka(8, 2), "wait 0.2");
			Assert.False(Aktivan("Kamen"));
			Igrac.Do("wait 0.4", "hit Kamen Mglava 30");
			Assert.Equal(380, KontrolerHealth.Health);
		}

		[Fact]
		public void TankComesOnATapFiresItsCannonOnTheNextAndLeavesAfterThreeShots()
		{
			Izaberi(75);
			Igrac.Do("tap " + Tacka(8, 2));
			Assert.True(Aktivan("Tenk_76/Tenk"));
			// The first tap brings the tank and the second fires. The ball is found as a clone
			// under Tenk_76.
			Igrac.Do("tap " + Tacka(8, 2), "wait 1.5", "hit Tenk_76/Djule(Clone) Mglava 50");
			Assert.Equal(380, KontrolerHealth.Health);
			// Four seconds after the shot, the tank under Oruzje_76 is inactive.
			Igrac.Do("wait 2.5");
			Assert.False(Aktivan("Oruzje_76/Tenk"));
		}
	}
}
