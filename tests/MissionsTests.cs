using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Missions, daily bonus, settings and languages, rate, cloud save, exit and notifications.
	public class MissionsTests
	{
		// Hits on the doll as a weapon deals them (20 damage each, 400 health), one frame apart.
		static void Udari(int puta)
		{
			for (int i = 0; i < puta; i++)
			{
				GameObject.Find("KontrolerHealth").SendMessage("Damage", 88);
				Igra.Wait(0.02f);
			}
		}

		// A death that drops no item (the first is a drop: KontrolerHealth.rb_smrti_za_dobijanje_itema; the
		// dropped items are the doll's area): 19 hits, what the platform says of the network, the last hit.
		static void Ubij(string net = null)
		{
			// 19 + 1 hits of 20 each take all 400 health.
			PlayerPrefs.SetInt("brojac_smrti", 1);
			Udari(19);
			// Sent before the last hit, so the death finds the network answer already in.
			if (net != null) GameObject.Find("Komunikacija").SendMessage(net, "");
			Udari(1);
		}

		static bool Aktivan(string ime) { return Igra.Find(ime).activeInHierarchy; }
		static int Pref(string kljuc) { return PlayerPrefs.GetInt(kljuc); }

		// The time that passed since the last daily bonus.
		static void ProsloSati(double sati) { PlayerPrefs.SetString("datum_daily_bonus", DateTime.Now.AddHours(-sati).ToString()); }

		// The next launch, with the net there: the platform's answer to the daily-bonus check (on a machine
		// that is online the stand-in has answered already, and a second check the same day changes nothing).
		static void PonovoNaNetu()
		{
			Igrac.Ponovo();
			Igra.Wait(1f);
			GameObject.Find("Komunikacija").SendMessage("Proveri_Daily_Bonus", "");
		}

		[Fact]
		public void KillMovesAMissionCollectPaysAndTheNextTakesTheSlotSkipCostsDiamondsLeavingSaves()
		{
			Igrac.PosleTutoriala();
			Ubij();
			Assert.Equal(1, PlayerPrefsX.GetIntArray("niz_ostvareno")[0]);
			Assert.True(Aktivan("Notification_badge"));

			Igrac.Do("tap dugme_Missions", "wait 0.5");
			Assert.True(Aktivan("EkranMissions"));
			Assert.False(Aktivan("Notification_badge"));
			Assert.True(Aktivan("Misija_1/Dugme/Collect"));
			// Revives are read with a default of 10, for a game that has not saved them yet.
			int dijamanti = Pref("br_dijamanata"), novcici = Pref("br_novcica"), srca = PlayerPrefs.GetInt("br_ozivljavanja", 10), xp = Pref("br_xp");
			Igrac.Do("tap Misija_1", "wait 1");
			Assert.Equal(dijamanti + 5, Pref("br_dijamanata"));
			Assert.Equal(novcici + 100, Pref("br_novcica"));
			Assert.Equal(srca + 1, Pref("br_ozivljavanja"));
			// One collect pays 5 diamonds, 100 coins, 1 revive and 10 xp.
			Assert.Equal(xp + 10, Pref("br_xp"));
			// Missions 2 and 3 move up, the next of the list (4) comes into the last slot.
			Assert.Equal(new[] { 1, 2, 3 }, PlayerPrefsX.GetIntArray("niz_omogucenih"));
			// Slot_2 is the last slot.
			Assert.Equal("Misija_4", Igra.Find("Slot_2").transform.GetChild(0).name);
			Assert.Equal(1, Pref("br_ostvarenih"));

			// Skip the revive mission (11 diamonds), which pays its reward too.
			dijamanti = Pref("br_dijamanata");
			Igrac.Do("tap Misija_2", "wait 1");
			// 11 for the skip and 5 back as the reward leaves 6 fewer.
			Assert.Equal(dijamanti - 11 + 5, Pref("br_dijamanata"));
			Assert.Equal(new[] { 2, 3, 4 }, PlayerPrefsX.GetIntArray("niz_omogucenih"));

			// The save file is deleted, so the load below can only find what leaving the screen
			// wrote.
			File.Delete(Path.Combine(Igra.DataFolder, "playerInfo.dat"));
			Igrac.Do("tap EkranMissions/dugme_back", "wait 1");
			Assert.False(Aktivan("EkranMissions"));
			GameControl.control.Load();
			Assert.Equal(Pref("br_xp"), GameControl.control.cloud_xp);
			Assert.Equal(Pref("br_dijamanata"), GameControl.control.cloud_diamonds);
		}

		[Fact]
		public void SkipWithTooFewDiamondsLeavesTheMissionAndProgressSurvivesARelaunch()
		{
			Igrac.PosleTutoriala();
			Ubij();
			// Eleven, the skip's price in the test above, is still not enough.
			PlayerPrefs.SetInt("br_dijamanata", 11);
			Igrac.Do("tap dugme_Missions", "wait 0.5", "tap Misija_2", "wait 1");
			Assert.Equal(11, Pref("br_dijamanata"));
			Assert.Equal(new[] { 0, 1, 2 }, PlayerPrefsX.GetIntArray("niz_omogucenih"));
			// Too few diamonds sends the player to the shop instead.
			Assert.False(Aktivan("EkranMissions"));

			Igrac.Ponovo();
			Igra.Wait(1f);
			Assert.True(Aktivan("Notification_badge"));
			Igrac.Do("tap dugme_Missions", "wait 0.5");
			Assert.True(Aktivan("Misija_1/Dugme/Collect"));
			Assert.False(Aktivan("Misija_2/Dugme/Collect"));
		}

		[Fact]
		public void DailyBonusAfterADayAddsTheStreaksDiamonds()
		{
			Igrac.PosleTutoriala();
			Assert.False(Aktivan("EkranDailyBonus"));
			ProsloSati(30);
			PonovoNaNetu();
			Assert.True(Aktivan("EkranDailyBonus"));
			Assert.Equal(2, Pref("dana_za_redom_daily_bonus"));
			// The date is stored as today's midnight, not as the time of the check.
			Assert.Equal(DateTime.Now.Date.ToString(), PlayerPrefs.GetString("datum_daily_bonus"));
			int dijamanti = Pref("br_dijamanata");
			// A second tap while the dialog leaves adds nothing more.
			Igrac.Do("tap EkranDailyBonus/dugme_Agree", "tap EkranDailyBonus/dugme_Agree", "wait 1");
			Assert.False(Aktivan("EkranDailyBonus"));
			Assert.Equal(dijamanti + 40, Pref("br_dijamanata"));
		}

		[Fact]
		public void TheDaysInARowMissionCountsTheFirstKillOfADayAndKeepsItsCountOnTheSameDay()
		{
			Igrac.PosleTutoriala();
			int[] ostvareno = PlayerPrefsX.GetIntArray("niz_ostvareno");
			// Mission 83 sits at index 82, with a count of 2 and today's date.
			ostvareno[82] = 2;
			PlayerPrefsX.SetIntArray("niz_ostvareno", ostvareno);
			PlayerPrefsX.SetIntArray("niz_omogucenih", new[] { 82, 1, 2 });
			PlayerPrefs.SetString("datum_za_misiju_83", DateTime.Now.Date.ToString());
			Igrac.Ponovo();
			Igra.Wait(1f);
			Ubij();
			Assert.Equal(3, PlayerPrefsX.GetIntArray("niz_ostvareno")[82]);
			Igra.Wait(19f);
			Ubij();
			// A second kill on the same day leaves the count at 3.
			Assert.Equal(3, PlayerPrefsX.GetIntArray("niz_ostvareno")[82]);
		}

		[Fact]
		public void DailyBonusStreakStartsOverAfterTwoDaysAndWaitsADay()
		{
			Igrac.PosleTutoriala();
			// Each case is: hours since the last bonus, streak before, streak after, diamonds
			// paid.
			foreach (var slucaj in new[] { new[] { 50, 4, 1, 20 }, new[] { 10, 3, 3, 0 } })
			{
				ProsloSati(slucaj[0]);
				PlayerPrefs.SetInt("dana_za_redom_daily_bonus", slucaj[1]);
				PonovoNaNetu();
				Assert.Equal(slucaj[2], Pref("dana_za_redom_daily_bonus"));
				// No dialog when nothing is paid, as with 10 h.
				Assert.Equal(slucaj[3] > 0, Aktivan("EkranDailyBonus"));
				int dijamanti = Pref("br_dijamanata");
				Igrac.Do("key Escape", "wait 1");
				Assert.Equal(dijamanti + slucaj[3], Pref("br_dijamanata"));
			}
		}

		[Fact]
		public void SettingsTurnSoundAndNotificationsOffAndOnAndChangeTheLanguage()
		{
			Igrac.PosleTutoriala();
			Igrac.Do("tap dugme_settings", "wait 0.5", "tap dugme_zvuk");
			Assert.Equal(0, Pref("sound"));
			Assert.False(EkranSettings.zvuk);
			Assert.Equal(0f, AudioListener.volume);
			Igrac.Do("tap dugme_zvuk");
			Assert.Equal(1, Pref("sound"));
			Assert.Equal(1f, AudioListener.volume);

			Igrac.Do("pause");
			// Notifications are scheduled on pause and dropped on resume.
			Assert.NotEmpty(Game.WinGame.Notifications);
			Igrac.Do("resume", "tap dugme_notif");
			Assert.Equal(0, Pref("notif"));
			Igrac.Do("pause");
			Assert.Empty(Game.WinGame.Notifications);
			Igrac.Do("resume", "tap dugme_notif");
			Assert.Equal(1, Pref("notif"));

			var tekst = Igrac.Nadji<Spisak_Tekstova>("Spisak_Tekstova").tekstovi[5].easy_font_text;
			Igrac.Do("tap temp_dugme_Ruski");
			Assert.Equal("Ruski", PlayerPrefs.GetString("setovan_jezik"));
			Assert.Equal("Ruski 5", tekst.Text);
			Assert.False(Aktivan("temp_dugme_Ruski/Maska"));
			Igrac.Do("tap dugme_desno");
			Assert.Equal(4, Pref("zastava"));
			Igrac.Do("key Escape", "wait 1");
			Assert.False(Aktivan("EkranSettings"));
		}

		[Fact]
		public void RateDialogAfterADeathWhenLaunchedFiveTimesAndOnline()
		{
			Igrac.PosleTutoriala();
			// PosleTutoriala launches twice; three more make five.
			for (int i = 0; i < 3; i++) Igrac.Ponovo();
			Igra.Wait(1f);
			Assert.Equal(5, Pref("br_paljenja"));
			Ubij("Ima_Net_za_rate");
			Assert.True(Aktivan("EkranPleaseRate"));
			// Set as soon as the dialog shows, so the player is asked only once.
			Assert.Equal(1, Pref("rateovao"));
			Igrac.Do("tap EkranPleaseRate/dugme_Agree", "wait 1");
			Assert.Contains(Igrac.Ispis, l => l.Contains("rate page"));
			Assert.False(Aktivan("EkranPleaseRate"));
		}

		[Fact]
		public void RateDialogNotShownOfflineOrTooEarlyOrOnceRated()
		{
			Igrac.PosleTutoriala();
			// Online, but only two launches: too early.
			Ubij("Ima_Net_za_rate");
			Assert.False(Aktivan("EkranPleaseRate"));
			PlayerPrefs.SetInt("br_paljenja", 5);
			Igrac.Ponovo();
			Igra.Wait(1f);
			Ubij("Nema_Net_za_rate");
			Assert.False(Aktivan("EkranPleaseRate"));
			PlayerPrefs.SetInt("rateovao", 1);
			Igra.Wait(19f);
			Ubij("Ima_Net_za_rate");
			Assert.False(Aktivan("EkranPleaseRate"));
		}

		[Fact]
		public void CloudSaveAheadOfThisDeviceIsOfferedAndTakingItPutsItsValuesInPlay()
		{
			Igrac.PosleTutoriala();
			Ubij();
			int xp = Pref("br_xp"), novcici = Pref("br_novcica");
			// This device lost its progress (another device, a reinstall).
			PlayerPrefs.SetInt("br_xp", 0);
			PlayerPrefs.SetInt("br_novcica", 5);
			Igrac.Ponovo();
			Assert.True(Aktivan("EkranCloudSave"));
			var tekstovi = Igra.Find("EkranCloudSave").GetComponent<EkranCloudSave>().tekstovi;
			Assert.Equal("0", tekstovi[7].Text);
			Assert.Equal(xp.ToString(), tekstovi[13].Text);
			Assert.Equal(novcici.ToString(), tekstovi[14].Text);
			// The cloud side comes preselected.
			Assert.True(Aktivan("Dugme_Desno/Selektovano"));
			Igrac.Do("tap EkranCloudSave/dugme_Agree", "wait 1");
			Assert.False(Aktivan("EkranCloudSave"));
			Assert.Equal(xp, Pref("br_xp"));
			Assert.Equal(novcici, Pref("br_novcica"));
			Assert.Equal(novcici.ToString(), Igra.Find("Brojevi/Novcici/br_novcica").GetComponent<TextMesh>().text);
			// The next launch goes on from the cloud's values, past the tutorial.
			Igrac.Ponovo();
			Igra.Wait(1f);
			Assert.Equal(xp, Pref("br_xp"));
			Assert.Equal(novcici, Pref("br_novcica"));
			Assert.True(Tutorial.kraj_tutoriala);
			Assert.False(Aktivan("Tutorial"));
		}

		[Fact]
		public void CloudSaveKeepsThisDeviceWhenChosenAndIsNotOfferedWhenNotAhead()
		{
			Igrac.PosleTutoriala();
			Ubij();
			PlayerPrefs.SetInt("br_xp", 5);
			PlayerPrefs.SetInt("br_novcica", 5);
			Igrac.Ponovo();
			Igrac.Do("tap Dugme_Levo", "tap EkranCloudSave/dugme_Agree", "wait 1");
			Assert.False(Aktivan("EkranCloudSave"));
			Assert.Equal(5, Pref("br_xp"));
			Assert.Equal(5, Pref("br_novcica"));
			// Saving now makes the cloud equal to the device, so it is not ahead on the next
			// launch.
			GameControl.control.Save();
			Igrac.Ponovo();
			Assert.False(Aktivan("EkranCloudSave"));
		}

		[Fact]
		public void EscapeOpensTheExitDialogClosesAnOpenOneYesSchedulesNotificationsAndQuits()
		{
			Igrac.PosleTutoriala();
			Igrac.Do("key Escape", "wait 0.6");
			Assert.True(Aktivan("EkranAreYouSureYouWantToExit"));
			Igrac.Do("key Escape", "wait 0.6");
			Assert.False(Aktivan("EkranAreYouSureYouWantToExit"));
			Igrac.Do("tap dugme_settings", "wait 0.5", "key Escape", "wait 0.6");
			Assert.False(Aktivan("EkranSettings"));
			Assert.False(Aktivan("EkranAreYouSureYouWantToExit"));
			Igrac.Do("key Escape", "wait 0.6", "tap dugme_No", "wait 1");
			Assert.False(Aktivan("EkranAreYouSureYouWantToExit"));
			Assert.False(Engine.QuitRequested);

			Igrac.Do("pause");
			// Each entry is "id|time"; ids 1 and 2 are scheduled on pause.
			Assert.Equal(new[] { 1, 2 }, Game.WinGame.Notifications.Select(n => int.Parse(n.Split('|')[0])).OrderBy(i => i));
			Igrac.Do("resume");
			Assert.Empty(Game.WinGame.Notifications);

			Igrac.Do("key Escape", "wait 0.6", "tap dugme_Yes");
			// Yes schedules the same two before quitting.
			Assert.Equal(2, Game.WinGame.Notifications.Count);
			Assert.True(Engine.QuitRequested);
		}

		[Fact]
		public void NotificationsCoverAWeaponBeingCraftedAndNoneWhenTurnedOffOrInTheTutorial()
		{
			Igrac.PosleTutoriala();
			PlayerPrefsX.SetBoolArray("sklapanje_u_toku_2", new[] { false, true });
			PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_2", new[] { 0f, 3600f });
			Igrac.Do("pause");
			// Id 3 is the crafting; 3600 s left gives a time about 60 minutes ahead.
			var zanat = Game.WinGame.Notifications.Single(n => n.StartsWith("3|"));
			Assert.InRange(Convert.ToDateTime(zanat.Split('|')[1]), DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(61));
			Igrac.Do("resume");

			PlayerPrefs.SetInt("notif", 0);
			Igrac.Do("key Escape", "wait 0.6", "tap dugme_Yes");
			Assert.True(Engine.QuitRequested);
			// With notifications off, quitting schedules none.
			Assert.Empty(Game.WinGame.Notifications);

			Igrac.Novo();
			Igra.Wait(1f);
			Igrac.Do("pause");
			// A new game, still in the tutorial, schedules none.
			Assert.Empty(Game.WinGame.Notifications);
		}
	}
}
