using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Weapons, part 1: guns, bows, turrets and their bullets, chosen and fired as a player does.
	public class GunsTests
	{
		// A point of the screen over the background (world x -20, y 5), away from the doll and the HUD.
		const string Pozadina = "280 450";
		/// <summary>
		/// The doll's part that every "hit" command aims at; each health assertion below depends on
		/// a shot reaching this collider.
		/// </summary>
		const string Mglava = "Lutka/Mglava";

		static void Izaberi(int indeks) { Scena1.GlavnaOruzja.GetComponent<Kontroler0GlavniOruzja>().PromeniOruzjeParam(indeks); }
		/// <summary>
		/// Counts by exact name and activeInHierarchy, so objects that are kept but deactivated, or
		/// sit under an inactive parent, are not counted.
		/// </summary>
		static int Aktivnih(string ime) { return Engine.AllObjects().Count(g => g.name == ime && g.activeInHierarchy); }
		static int Novcici { get { return PlayerPrefs.GetInt("br_novcica"); } }

		// Each weapon's shot reaches the doll: the table's damage (20) and coins (2) through KontrolerHealth.Damage.
		[Theory]
		[InlineData(44, "Metak(Clone)", 0.5f)]                  // Desert Eagle, KontrolerMetka
		[InlineData(61, "Metak_XM8(Clone)", 0.5f)]              // Assault Rifle
		[InlineData(91, "Kolac(Clone)", 0.5f)]                  // Cupcake Cannon, KontrolerMetka_CornGun
		[InlineData(59, "Boja(Clone)", 0.5f)]                   // Plasma Rifle, KontrolerMetka_Paintball
		[InlineData(60, "Peleta(Clone)", 0.5f)]                 // Sawed-off blunderbuss
		[InlineData(58, "Mace(Clone)", 0.5f)]                   // Cat Gun
		[InlineData(154, "Raketica(Clone)/Raketa", 2f)]         // upgraded Portal Rifle, KontrolerHoming (collider on after 1.5 s)
		[InlineData(119, "Krvavi_Metak(Clone)", 2f)]            // Blood Gun, KontrolerNadjiGadjajNestani (strikes after 1.5 s)
		[InlineData(63, "Plamen_Metak(Clone)", 0.5f)]           // Flamethrower
		[InlineData(47, "Voda_Metak(Clone)", 0.5f)]             // Water Pistol
		[InlineData(223, "Oruzje_224/U_Letu/Strela", 1f)]       // upgraded bow (tutorial index), KontrolerStrele
		[InlineData(115, "Oruzje_116/U_Letu/Paucina", 1.2f)]    // Spider Glove
		public void ShotHitsTheDollForTheTablesDamageAndCoins(int indeks, string metak, float cekaj)
		{
			// Every case starts a new game past the tutorial, so health is back at 400 and the
			// coins are the launch's.
			Igrac.PosleTutoriala();
			Izaberi(indeks);
			// Read after the weapon change and before the shot, so the difference is only what the
			// hit paid.
			int novcici = Novcici;
			// The wait gives each bullet time to exist. The homing rocket and the blood bullet
			// need 2 s because they only strike after 1.5 s.
			Igrac.Do("down " + Pozadina, "wait " + cekaj);
			Assert.True(Igra.Find(metak).activeInHierarchy);
			Igrac.Do("hit " + metak + " " + Mglava + " 50", "up " + Pozadina);
			// 400 - 20 = 380: one hit with the table's damage.
			Assert.Equal(380, KontrolerHealth.Health);
			Assert.Equal(novcici + 2, Novcici);
		}

		[Fact]
		public void APressInTheMiddleOfTheScreenFires()
		{
			Igrac.PosleTutoriala();
			Izaberi(44);
			Igrac.Do("down 719 360", "wait 0.5");
			Assert.True(Aktivnih("Metak(Clone)") > 0);
		}

		[Fact]
		public void GunSoundsThrowsCasingsAndChangesTheMagazineWhenEmpty()
		{
			Igrac.PosleTutoriala();
			Izaberi(62);
			var zvuci = Igrac.Nadji<KontrolerZvuka>("KontrolerZvuka").zvuci_puske;
			Igrac.Do("down " + Pozadina, "wait 0.5");
			Assert.True(zvuci[20].isPlaying);
			Assert.True(Aktivnih("Caura(Clone)") > 0);
			// 12 rounds, then the magazine drops, its sound follows, and the gun waits for the next one.
			while (Aktivnih("Sarzer(Clone)") == 0 && Time.time < 10f) Igrac.Do("wait 0.02");
			// The loop gives up at 10 s of game time, so a magazine that never drops fails here
			// instead of hanging the run.
			Assert.Equal(12, Aktivnih("Metak(Clone)"));
			Igrac.Do("wait 0.4");
			Assert.True(zvuci[41].isPlaying);
			// Still 12 after 0.4 s: no round leaves while the magazine is changed.
			Assert.Equal(12, Aktivnih("Metak(Clone)"));
			Igrac.Do("wait 1");
			Assert.True(Aktivnih("Metak(Clone)") > 12);
		}

		[Fact]
		public void BlunderbussPausesAfterFivePelletsEachOneShapeOfWordsOrAFlower()
		{
			Igrac.PosleTutoriala();
			Izaberi(60);
			Igrac.Do("down " + Pozadina, "wait 2");
			// Held for 2 s, yet only five pellets: this is the pause after the fifth.
			Assert.Equal(5, Aktivnih("Peleta(Clone)"));
			var peleta = Igra.Find("Peleta(Clone)").transform;
			var oblici = Enumerable.Range(0, peleta.childCount).Select(i => peleta.GetChild(i)).Where(t => t.gameObject.activeSelf).ToList();
			Assert.Single(oblici);
			// In the one visible child, exactly one of the two shapes is on.
			Assert.Single(new[] { "Reci", "Cvetic" }, n => oblici[0].Find(n).gameObject.activeSelf);
			// After a hit the shape falls apart and the pellet is gone.
			Igrac.Do("up " + Pozadina, "hit Peleta(Clone) " + Mglava + " 50", "wait 1.5");
			Assert.True(oblici[0].Find("Reci").GetComponent<Rigidbody>().useGravity);
			Igrac.Do("wait 0.5");
			// One pellet fewer: the hit one is gone, and none is fired after the release.
			Assert.Equal(4, Aktivnih("Peleta(Clone)"));
		}

		[Fact]
		public void PaintballLeavesPaintOfTheSplashColourAndCupcakeBurstsIntoPopcorn()
		{
			Igrac.PosleTutoriala();
			Izaberi(59);
			Igrac.Do("down " + Pozadina, "wait 0.5", "hit Boja(Clone) " + Mglava + " 50");
			var boja = Igra.Find("Mglava/Mrlja_Boje(Clone)/Sprajt").GetComponent<SpriteRenderer>().color;
			Assert.Equal(KontrolerMetka_Paintball.boja, boja);
			Assert.True(Igra.Find("Prskanje_Boje(Clone)").activeInHierarchy);
			// Released before switching, so the cupcake's press starts a new shot.
			Igrac.Do("up " + Pozadina);
			Izaberi(91);
			Igrac.Do("down " + Pozadina, "wait 0.5", "hit Kolac(Clone) " + Mglava + " 50");
			var kokica = Engine.AllObjects().First(g => g.name.StartsWith("Kokica_") && g.activeInHierarchy);
			Assert.Equal(20f, kokica.GetComponent<Rigidbody>().velocity.y);
		}

		[Fact]
		public void FreezeBulletFreezesTheDollInIceInsteadOfHurtingButNeverTwiceInARow()
		{
			Igrac.PosleTutoriala();
			Izaberi(129);
			Igrac.Do("down " + Pozadina);
			int pogodaka = 0;
			// At most 40 tries. If the ice never comes, the asserts after the loop fail instead of
			// the test spinning.
			while (Igra.Find("Led(Clone)") == null && pogodaka < 40)
			{
				Igrac.Do("wait 0.35", "hit Ledeni_Metak(Clone) " + Mglava + " 50");
				pogodaka++;
			}
			Igrac.Do("up " + Pozadina);
			Assert.True(Igra.Find("Led(Clone)").activeInHierarchy);
			Assert.True(Misije_Glavna.aktivan_led);
			Assert.False(Igra.Find(Mglava).GetComponent<Collider>().enabled);
			// The freezing hit deals no damage. With the ice on the third hit: 400 - 20 * 2 = 360.
			Assert.Equal(400 - 20 * (pogodaka - 1), KontrolerHealth.Health);
			// The doll thaws after 10 s, the ice goes with it; the next hit hurts.
			Igrac.Do("wait 10.5");
			Assert.True(Igra.Find(Mglava).GetComponent<Collider>().enabled);
			Assert.Null(Igra.Find("Led(Clone)"));
			Assert.False(Misije_Glavna.aktivan_led);
			int zdravlje = KontrolerHealth.Health;
			Igrac.Do("down " + Pozadina, "wait 0.5", "hit Ledeni_Metak(Clone) " + Mglava + " 50");
			// The first hit after the thaw hurts as usual.
			Assert.Equal(zdravlje - 20, KontrolerHealth.Health);
		}

		[Fact]
		public void IceBlockWeaponKeepsTheIceMissionOnWhileChosen()
		{
			Igrac.PosleTutoriala();
			Izaberi(113);
			Assert.True(Misije_Glavna.aktivan_led);
			Izaberi(44);
			Assert.False(Misije_Glavna.aktivan_led);
		}

		[Fact]
		public void BowReleasesOnItsClipEventAndEveryNinthShotThreeArrows()
		{
			Igrac.PosleTutoriala();
			Izaberi(87);
			var uLetu = Igra.Find("Oruzje_88/U_Letu").transform;
			// Aiming takes 0.3 s, the clip releases the arrow 0.3 s after it starts.
			Igrac.Do("down " + Pozadina, "wait 0.5");
			// U_Letu keeps one child besides the arrows, hence the - 1.
			Assert.Equal(0, uLetu.childCount - 1);
			Igrac.Do("wait 0.2");
			// The first arrow comes after 0.3 s of aim plus 0.3 s of clip, at 0.6 s, so it is seen
			// at 0.7 s but not at 0.5 s.
			Assert.Equal(1, uLetu.childCount - 1);
			// Shots every 0.5 s: the ninth releases three arrows at once.
			Igrac.Do("wait 3.6");
			// Releases at 0.6, 1.1 ... 4.1 make eight by 4.3 s; the ninth, at 4.6, adds three: 8 +
			// 3 = 11.
			Assert.Equal(8, uLetu.childCount - 1);
			Igrac.Do("wait 0.5");
			Assert.Equal(11, uLetu.childCount - 1);
		}

		[Fact]
		public void TankComesAtTheFirstPressItsMissedCannonballBouncesAsTwoAndItLeavesWhenSpent()
		{
			Igrac.PosleTutoriala();
			Izaberi(53);
			// The first tap only brings the tank; no shell yet.
			Igrac.Do("tap " + Pozadina);
			Assert.True(Igra.Find("Tenk").activeInHierarchy);
			Assert.Equal(0, Aktivnih("Djule(Clone)"));
			Igrac.Do("tap " + Pozadina, "wait 0.3");
			Assert.Equal(1, Aktivnih("Djule(Clone)"));
			// A shell that hits patos instead of the doll comes back as two bounced ones.
			Igrac.Do("hit Djule(Clone) patos 50", "wait 0.1");
			Assert.Equal(2, Aktivnih("Djule_Odbijeno(Clone)"));
			Igrac.Do("wait 0.5", "hit Djule_Odbijeno(Clone) " + Mglava + " 50");
			Assert.Equal(380, KontrolerHealth.Health);
			// Six shells a second apart, then the tank drives off.
			Igrac.Do("wait 7");
			Assert.False(Igra.Find("Tenk").activeInHierarchy);
		}

		[Fact]
		public void SunRisesInTheSkyShootsRaysAtTheDollAndSets()
		{
			Igrac.PosleTutoriala();
			Izaberi(105);
			Igrac.Do("tap " + Pozadina);
			var sunce = Igra.Find("Sunce");
			Assert.True(sunce.activeInHierarchy);
			Assert.Equal(14f, sunce.transform.position.y);
			Igrac.Do("wait 2.5");
			// The dark fades as the sun rises.
			Assert.True(Igra.Find("Mrak").GetComponent<SpriteRenderer>().sharedMaterial.color.a < 0.5f);
			Igrac.Do("hit Sunce_Zrak " + Mglava + " 50");
			Assert.Equal(380, KontrolerHealth.Health);
			Igrac.Do("wait 9");
			Assert.False(sunce.activeInHierarchy);
			// When it sets, the sun goes back under its weapon's rig, two levels up.
			Assert.Equal(Scena1.Rig(105).transform, sunce.transform.parent.parent);
		}

		[Fact]
		public void EyeLaserStandsWherePressedShootsAndGoesBackToItsRig()
		{
			Igrac.PosleTutoriala();
			Izaberi(100);
			Igrac.Do("tap " + Pozadina, "wait 2.5");
			var oko = Igra.Find("Oko");
			// -20 is the world x of Pozadina: the eye stands where the press was.
			Assert.Equal(-20f, oko.transform.position.x, 3);
			Igrac.Do("hit Oko_Zrak " + Mglava + " 50");
			Assert.Equal(380, KontrolerHealth.Health);
			Igrac.Do("wait 9.5");
			Assert.False(oko.activeInHierarchy);
			Assert.Equal(Scena1.Rig(100).transform, oko.transform.parent.parent);
		}

		[Fact]
		public void NothingFiresOrIsPlacedWhileClicksAreNotAllowed()
		{
			Igrac.PosleTutoriala();
			// Set after the launch. Both a held shot and a placing tap must respect it.
			Podesavanja.dozvoljenklik = false;
			Izaberi(44);
			Igrac.Do("down " + Pozadina, "wait 1", "up " + Pozadina);
			Assert.Equal(0, Aktivnih("Metak(Clone)"));
			Izaberi(100);
			Igrac.Do("tap " + Pozadina, "wait 0.5");
			Assert.False(Igra.Find("Oko").activeInHierarchy);
		}
	}
}
