using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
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
			var lutka = Igrac.Nadji<KontrolerLutke>("Lutka");
			Assert.Equal(KontrolerLutke.Diktator.Hitler, lutka.m_diktator);
			Assert.Equal(400, KontrolerHealth.Health);
		}

		[Fact]
		public void TheProgramPlaysEachLineAsItComesSaysWhatWasWrongAndStopsAtQuit()
		{
			string podaci = Igrac.Folder;
			var ulaz = Console.In;
			var izlaz = Console.Out;
			var ispis = new StringWriter();
			Console.SetIn(new StringReader("tap Nichts\nkey Enter\nwait\nwait 1\nquit\nwait 1\n"));
			Console.SetOut(ispis);
			try { Program.Main(new[] { "--data", podaci }); }
			finally { Console.SetIn(ulaz); Console.SetOut(izlaz); }
			var redovi = ispis.ToString().Split(Environment.NewLine);
			foreach (var r in new[] { "> tap Nichts", "no object named Nichts", "no key Enter", "usage: wait SECONDS", "> quit" })
				Assert.Contains(r, redovi);
			Assert.Single(redovi, r => r == "> wait 1");
			Assert.Contains(redovi, r => r.StartsWith("[t=1.5s] health 400"));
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
			// The daily-bonus check comes back from the platform when the machine is online: the first claim date is set.
			Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), PlayerPrefs.HasKey("datum_daily_bonus"));
			Assert.False(Komunikacija.Sistem.ima_video);
		}

		[Fact]
		public void KeyJMovesToTheNextLanguage()
		{
			Igrac.Novo();
			Igra.Wait(0.5f);
			var tekst = Igrac.Nadji<Spisak_Tekstova>("Spisak_Tekstova").tekstovi[5].easy_font_text;
			Assert.Equal("Engleski 5", tekst.Text);
			Igra.Do("key J");
			Assert.Equal("Ruski", PlayerPrefs.GetString("setovan_jezik"));
			Assert.Equal("Ruski 5", tekst.Text);
		}
	}
}
