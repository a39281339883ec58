// The player's side of the tests: launches the game through the host, in a folder of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Game and test state are static and shared, which is why the assembly runs its tests one at a
	/// time.
	/// </summary>
	public static class Igrac
	{
		// The saved data of this test run, removed when a new game starts and when the run ends.
		public static readonly string Folder = Path.Combine(Path.GetTempPath(), "btd-tests-" + Environment.ProcessId);

		// What the game printed on the console since the last launch: its Debug.Log lines, the platform's
		// "WinGame: " lines and the "Error: " lines (what Unity would log as errors).
		public static readonly List<string> Ispis = new List<string>();
		public static int Greske { get { return Ispis.Count(l => l.StartsWith("Error: ")); } }

		static Igrac()
		{
			// Removes the run's folder even when a test ends before cleaning up.
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Obrisi();
			Console.SetOut(new Konzola(Console.Out));
		}

		// The console: every line goes on to it and is kept in Ispis.
		class Konzola : TextWriter
		{
			readonly TextWriter dalje;
			public Konzola(TextWriter dalje) { this.dalje = dalje; }
			public override Encoding Encoding { get { return dalje.Encoding; } }
			/// <summary>
			/// Single characters are only passed on; Ispis keeps just what arrives through
			/// WriteLine(string).
			/// </summary>
			public override void Write(char c) { dalje.Write(c); }
			public override void WriteLine(string line) { Ispis.Add(line); dalje.WriteLine(line); }
		}

		static void Obrisi() { if (Directory.Exists(Folder)) Directory.Delete(Folder, true); }

		// A first launch: no saved data.
		public static void Novo()
		{
			Obrisi();
			Ispis.Clear();
			Igra.Launch(Folder);
		}

		// The next launch, with what the last one saved.
		public static void Ponovo()
		{
			// Saved first, so the next launch reads the values a test has just set.
			PlayerPrefs.Save();
			Ispis.Clear();
			Igra.Launch(Folder);
		}

		// A launch after the tutorial was finished (the usual state of a player's game).
		public static void PosleTutoriala()
		{
			Novo();
			// The first launch settles before the tutorial keys are written over its data.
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
