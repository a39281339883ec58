using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstLaunchSeedsCurrenciesAndShowsTheTutorialsFirstBoard()
		{
			Igrac.Novo();
			Igra.Wait(1f);
			Assert.Equal(10000, PlayerPrefs.GetInt("br_novcica"));
			Assert.Equal(500, PlayerPrefs.GetInt("br_dijamanata"));
			Assert.Equal(1, PlayerPrefs.GetInt("Korak_tut", 1));
			Assert.False(Tutorial.kraj_tutoriala);
			Assert.True(Igra.Find("Tutorial_Pocetak").activeInHierarchy);
			var lutka = Object.FindObjectOfType<KontrolerLutke>();
			Assert.Equal(KontrolerLutke.Diktator.Hitler, lutka.m_diktator);
			Assert.Equal(400, KontrolerHealth.Health);
		}

		[Fact]
		public void LaterLaunchKeepsPrefsCountsTheLaunchAndAsksThePlatform()
		{
			Igrac.Novo();
			Igra.Wait(1f);
			PlayerPrefs.SetInt("tutorial_zavrsen", 1);
			PlayerPrefs.SetInt("br_novcica", 777);
			Igrac.Ponovo();
			Igra.Wait(1f);
			Assert.True(Tutorial.kraj_tutoriala);
			Assert.False(Igra.Find("Tutorial").activeInHierarchy);
			Assert.Equal(777, PlayerPrefs.GetInt("br_novcica"));
			Assert.Equal(2, PlayerPrefs.GetInt("br_paljenja"));
			// The daily-bonus check came back from the platform: the first claim date is set.
			Assert.True(PlayerPrefs.HasKey("datum_daily_bonus"));
			Assert.False(Komunikacija.Sistem.ima_video);
		}

		[Fact]
		public void KeyJMovesToTheNextLanguage()
		{
			Igrac.Novo();
			Igra.Wait(0.5f);
			var tekst = Object.FindObjectOfType<Spisak_Tekstova>().tekstovi[5].easy_font_text;
			Assert.Equal("Engleski 5", tekst.Text);
			Igra.Do("key J");
			Assert.Equal("Ruski", PlayerPrefs.GetString("setovan_jezik"));
			Assert.Equal("Ruski 5", tekst.Text);
		}
	}
}
