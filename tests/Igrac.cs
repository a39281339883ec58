// The player's side of the tests: launches the game through the host, in a folder of its own.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class Igrac
	{
		// The saved data of this test run, removed when a new game starts and when the run ends.
		public static readonly string Folder = Path.Combine(Path.GetTempPath(), "btd-tests-" + Environment.ProcessId);

		static Igrac() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Obrisi(); }

		static void Obrisi() { if (Directory.Exists(Folder)) Directory.Delete(Folder, true); }

		// A first launch: no saved data.
		public static void Novo()
		{
			Obrisi();
			Igra.Launch(Folder);
		}

		// The next launch, with what the last one saved.
		public static void Ponovo()
		{
			PlayerPrefs.Save();
			Igra.Launch(Folder);
		}

		// A launch after the tutorial was finished (the usual state of a player's game).
		public static void PosleTutoriala()
		{
			Novo();
			Igra.Wait(1f);
			PlayerPrefs.SetInt("tutorial_zavrsen", 1);
			PlayerPrefs.SetInt("Korak_tut", 21);
			Ponovo();
			Igra.Wait(1f);
		}

		public static void Do(params string[] commands)
		{
			foreach (var c in commands) Igra.Do(c);
		}

		public static T Nadji<T>(string name) where T : Component { return Igra.Find(name).GetComponent<T>(); }
	}
}
