// Weapons group 4, everyday and funny things: each weapon as a player uses it, through the host's
// scene. Nothing moves by itself: where physics would carry the doll (a throw, a drag into the
// solarium) the test puts him there, and contacts are reported with "hit".
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Every test starts from Igrac.PosleTutoriala, so the doll is at full health (400) and each
	/// hit asserted here takes 20. For example, one gum hit goes 400 → 380, and two magnet pulls go
	/// 400 → 360.
	/// </summary>
	public class EverydayTests
	{
		// Background spots left and right of the doll (world x -15 and 15, y -5).
		const string Levo = "370 270", Desno = "910 270";

		/// <summary>
		/// Switches weapons by rig index through the weapons controller. It then lets 0.1 s of game
		/// time run, so the first press of the test comes after the switch.
		/// </summary>
		static void Izaberi(int indeks)
		{
			Scena1.GlavnaOruzja.GetComponent<Kontroler0GlavniOruzja>().PromeniOruzjeParam(indeks);
			Igra.Wait(0.1f);
		}

		static GameObject Nadji(string ime) { return Igra.Find(ime); }
		/// <summary>
		/// A property, so the head is looked up in the current launch each time it is read.
		/// </summary>
		static Transform Mglava { get { return Nadji("Mglava").transform; } }

		[Fact]
		public void GumballQuickTapOnThePlacedMachineShootsGumThatSticksToTheDoll()
		{
			Igrac.PosleTutoriala();
			Izaberi(95);
			// The tap is on the left background spot (x -15), but the machine is placed further
			// out at x -31, y -9.9.
			Igrac.Do("tap " + Levo);
			Assert.Equal(new Vector3(-31f, -9.9f, 0f), Nadji("AparatZaZvake").transform.position);
			// Down and up in the same step is a quick tap on the machine. The next test shows that
			// a 0.3 s hold fires nothing.
			Igrac.Do("down AparatZaZvake", "up AparatZaZvake");
			var zvaka = Nadji("Zvaka_0");
			Assert.True(zvaka.activeInHierarchy);
			// From the left-hand machine the gum flies right, toward the doll, faster than 200
			// units in x.
			Assert.True(zvaka.rigidbody.velocity.x > 200f);
			Igrac.Do("hit Zvaka_0 Mglava");
			Assert.Equal(380, KontrolerHealth.Health);
			// The gum is reparented to the head, so it stays stuck to him.
			Assert.Equal(Mglava, zvaka.transform.parent);
		}

		[Fact]
		public void GumballIgnoresAHeldPressAndTheMachineChangesSidesEveryFiveSeconds()
		{
			Igrac.PosleTutoriala();
			Izaberi(95);
			// Tapping the right spot puts the machine on the right side, at x 31.
			Igrac.Do("tap " + Desno);
			Assert.Equal(31f, Nadji("AparatZaZvake").transform.position.x);
			Igrac.Do("down AparatZaZvake", "wait 0.3", "up AparatZaZvake");
			Assert.False(Nadji("Zvaka_0").activeInHierarchy);
			// After 5 s the machine has moved from x 31 to the opposite side, x -31.
			Igra.Wait(5f);
			Assert.Equal(-31f, Nadji("AparatZaZvake").transform.position.x);
		}

		[Fact]
		public void FartCloudDriftsToTheDollAndHurtsHim()
		{
			Igrac.PosleTutoriala();
			Izaberi(118);
			// The head is put to the right of the cloud's path, so the cloud has to drift toward
			// him.
			Mglava.position = new Vector3(20f, -2f, 0f);
			Igrac.Do("tap dugme_Fart");
			var oblak = Nadji("Oblak_0").transform;
			Igra.Wait(1f);
			// After 1 s the cloud is still on its way (x between 4 and 6), and health is
			// untouched.
			Assert.InRange(oblak.position.x, 4f, 6f);
			Assert.Equal(400, KontrolerHealth.Health);
			Igra.Wait(2.5f);
			// By 3.5 s after the press the cloud has reached him: 400 → 380.
			Assert.Equal(380, KontrolerHealth.Health);
		}

		[Fact]
		public void FartShowsTheBiohazardSignInsteadOfTheFifteenthCloud()
		{
			Igrac.PosleTutoriala();
			Izaberi(118);
			var oblaci = Nadji("Oblaci_Prdeza").transform;
			var znak = Nadji("Znak_BioHazard");
			// Six clouds live 10 s each: presses with no free cloud do not count.
			for (int i = 0; i < 7; i++) Igrac.Do("tap dugme_Fart");
			// Seven taps give only six clouds, so the seventh press is not counted.
			Assert.Equal(6, oblaci.childCount);
			Igra.Wait(10.5f);
			// After the first six have faded, six more taps bring the counted presses to 12.
			for (int i = 0; i < 6; i++) Igrac.Do("tap dugme_Fart");
			Igra.Wait(10.5f);
			// Presses 13 and 14 are clouds, so the sign stays hidden.
			Igrac.Do("tap dugme_Fart", "tap dugme_Fart");
			Assert.False(znak.activeInHierarchy);
			Igrac.Do("tap dugme_Fart");
			Assert.True(znak.activeInHierarchy);
			// Press 15 shows the sign instead of a cloud, leaving only the two clouds from presses
			// 13 and 14.
			Assert.Equal(2, oblaci.childCount);
			Igra.Wait(2f);
			Assert.False(znak.activeInHierarchy);
			Igrac.Do("tap dugme_Fart");
			// After the 2 s sign, press 16 makes a cloud again: 2 + 1 = 3.
			Assert.Equal(3, oblaci.childCount);
		}

		[Fact]
		public void MagnetHeldPullsAndHurtsTheDollEveryHalfSecondAndReleaseThrowsHim()
		{
			Igrac.PosleTutoriala();
			Izaberi(86);
			var telo = Mglava.GetComponent<Rigidbody>();
			Igrac.Do("down " + Levo);
			Assert.True(Nadji("Magnet").activeInHierarchy);
			// 1.05 s of holding covers two half-second pulls: 400 - 2 × 20 = 360.
			Igra.Wait(1.05f);
			Assert.Equal(360, KontrolerHealth.Health);
			float vx = telo.velocity.x;
			// The doll is pulled left, toward the magnet held on the left spot.
			Assert.True(vx < 0f);
			Igrac.Do("up " + Levo);
			Assert.False(Nadji("Magnet").activeInHierarchy);
			// The release adds 12000 to his x velocity, compared to 0 decimal places.
			Assert.Equal(12000f, telo.velocity.x - vx, 0);
			// Put away and taken again before its next hit, it still hurts him.
			Igrac.Do("down " + Levo, "wait 0.2", "up " + Levo);
			Izaberi(96);
			Izaberi(86);
			// From 360, two more pulls in this 1.05 s hold give 320.
			Igrac.Do("down " + Levo, "wait 1.05", "up " + Levo);
			Assert.Equal(320, KontrolerHealth.Health);
		}

		[Fact]
		public void MagnetLightsGoOffNearTheDollAndOnAgainAwayFromHim()
		{
			Igrac.PosleTutoriala();
			Izaberi(86);
			// This press point is close to the doll.
			Igrac.Do("down 496 324", "wait 0.3");
			var lights = Nadji("Magnet").transform.GetChild(0).gameObject;
			Assert.False(lights.activeSelf);
			Igrac.Do("move 100 600", "wait 0.3");
			Assert.True(lights.activeSelf);
			// Greske counts the "Error: " lines, so moving the magnet around must log none.
			Assert.Equal(0, Igrac.Greske);
		}

		[Fact]
		public void LightningHeldStrikesTheDollEveryHalfSecond()
		{
			Igrac.PosleTutoriala();
			Izaberi(96);
			Igrac.Do("down " + Levo);
			Igra.Wait(1.05f);
			// Lightning has the magnet's rhythm: two strikes in 1.05 s, 400 → 360.
			Assert.Equal(360, KontrolerHealth.Health);
			Assert.True(Nadji("Oblak_Munja").activeInHierarchy);
			Igrac.Do("up " + Levo);
			Assert.False(Nadji("Oblak_Munja").activeInHierarchy);
		}

		[Fact]
		public void ComicBookReleasePutsPowOnTheDollHurtsAndPushesHim()
		{
			Igrac.PosleTutoriala();
			Izaberi(103);
			Igrac.Do("tap " + Levo);
			var pow = Nadji("POW_0");
			Assert.True(pow.activeInHierarchy);
			// The POW is placed exactly on the head, not on the tapped spot.
			Assert.Equal(Mglava.position, pow.transform.position);
			Assert.Equal("POW", Igrac.Nadji<EasyFontTextMesh>("POW_0/Tekst").Text);
			Assert.Equal(380, KontrolerHealth.Health);
			var v = Mglava.GetComponent<Rigidbody>().velocity;
			// The push is at least 1000 sideways in either direction and at least 2000 upward.
			Assert.True(Mathf.Abs(v.x) >= 1000f && v.y >= 2000f);
			// One hit per 0.4 s.
			Igrac.Do("tap " + Levo);
			// The second tap comes with no wait in between, so health stays at 380.
			Assert.Equal(380, KontrolerHealth.Health);
		}

		[Fact]
		public void ReleasingTheComicBookOrTheMagnetOutsideTheBackgroundDoesNothing()
		{
			Igrac.PosleTutoriala();
			Izaberi(103);
			Igrac.Do("down Mglava", "up Mglava");
			Assert.False(Nadji("POW_0").activeInHierarchy);
			Izaberi(86);
			// Even a 0.6 s hold on the doll shows no magnet and pulls nothing.
			Igrac.Do("down Mglava", "wait 0.6", "up Mglava");
			Assert.False(Nadji("Magnet").activeInHierarchy);
			Assert.Equal(Vector3.zero, Mglava.GetComponent<Rigidbody>().velocity);
			Assert.Equal(400, KontrolerHealth.Health);
		}

		[Fact]
		public void SolariumBurnsTheDollEachSecondInsideAndDropsFiresOnHim()
		{
			Igrac.PosleTutoriala();
			Izaberi(114);
			Igrac.Do("tap " + Desno);
			Assert.Equal(new Vector3(31f, -9.9f, 0f), Nadji("Solarijum").transform.position);
			// The head is moved into the solarium at x 31.
			Mglava.position = new Vector3(31f, -5f, 0f);
			Igra.Wait(0.1f);
			// The first burn comes within 0.1 s of his being inside.
			Assert.Equal(380, KontrolerHealth.Health);
			Igra.Wait(1f);
			// One more second gives a second burn: 380 → 360.
			Assert.Equal(360, KontrolerHealth.Health);
			Assert.True(Nadji("Poklopac").activeInHierarchy);
			Igra.Wait(12.5f);
			// Fires are named Vatrica_0 to Vatrica_3. First throws if none of the four is active
			// after 12.5 s.
			var vatra = Enumerable.Range(0, 4).Select(i => Nadji("Vatrica_" + i)).First(v => v.activeInHierarchy);
			Igrac.Do("hit " + vatra.name + " Mglava");
			Assert.Equal(Mglava, vatra.transform.parent);
			// A stuck fire shows its first child.
			Assert.True(vatra.transform.GetChild(0).gameObject.activeSelf);
		}

		[Fact]
		public void SolariumLeavesAfterTwentySecondsAndSparesADollOutside()
		{
			Igrac.PosleTutoriala();
			Izaberi(114);
			Igrac.Do("tap " + Levo);
			Igra.Wait(2f);
			// Placed on the left, away from the doll, it burns nothing in 2 s.
			Assert.Equal(400, KontrolerHealth.Health);
			Igra.Wait(18.5f);
			// By 20.5 s after placing, it has left.
			Assert.False(Nadji("Solarijum").activeInHierarchy);
			Igrac.Do("tap " + Desno);
			// Once gone, it can be placed again, this time on the right.
			Assert.Equal(31f, Nadji("Solarijum").transform.position.x);
		}

		[Fact]
		public void PillowSwingHitsTheDollAndTakesTheFeathersAlong()
		{
			Igrac.PosleTutoriala();
			Izaberi(111);
			Igrac.Do("down " + Levo);
			var jastuk = Nadji("Jastuk");
			var perca = Nadji("Perca");
			Assert.True(jastuk.activeInHierarchy);
			// The feathers are children of the pillow, so they move and hide with it.
			Assert.Equal(jastuk.transform, perca.transform.parent);
			Assert.True(perca.activeInHierarchy);
			// Udarac is the object that reports the pillow's contact.
			Igrac.Do("hit Udarac Mglava");
			Assert.Equal(380, KontrolerHealth.Health);
			Igrac.Do("up " + Levo);
			Assert.False(jastuk.activeInHierarchy);
		}

		[Theory]
		[InlineData(89, "Poljubac_Strela_0", "Poljubac")]
		[InlineData(92, "Viljuska_0", "Zabodena_Viljuska")]
		public void LipstickAndDevilForkDartsLeaveTheirMarkOnTheDoll(int indeks, string strela, string trag)
		{
			Igrac.PosleTutoriala();
			Izaberi(indeks);
			// The dart appears only after 1.3 s of holding.
			Igrac.Do("down " + Levo, "wait 1.3");
			Assert.True(Nadji(strela).activeInHierarchy);
			Igrac.Do("hit " + strela + " Mglava", "up " + Levo);
			Assert.Equal(380, KontrolerHealth.Health);
			var znak = Nadji(trag);
			Assert.True(znak.activeInHierarchy);
			// The mark is parented to the head, so it stays on him.
			Assert.Equal(Mglava, znak.transform.parent);
		}

		[Fact]
		public void C4ByTheFeetBlowsAfterFiveSecondsOncePerSelection()
		{
			Igrac.PosleTutoriala();
			Izaberi(81);
			Igrac.Do("tap " + Levo);
			var c4 = Nadji("C4");
			// Wherever the tap is, the C4 goes by the feet at x -5, y -16.
			Assert.Equal(new Vector3(-5f, -16f, 0f), c4.transform.position);
			Igra.Wait(4.7f);
			// At 4.7 s it has not blown.
			Assert.Equal(400, KontrolerHealth.Health);
			Igra.Wait(0.4f);
			// At 5.1 s it has blown once (380), and the charge is hidden.
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.False(c4.activeInHierarchy);
			Igrac.Do("tap " + Levo);
			// A second tap during the same selection does not bring it back.
			Assert.False(c4.activeInHierarchy);
		}
	}
}
