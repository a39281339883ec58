// dotnet run --project host [-- --data FOLDER]: starts the game and plays the commands typed on
// standard input (see README.md); with no input it runs the game for a few seconds.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = Path.Combine(Directory.GetCurrentDirectory(), "save");
			for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--data") data = args[i + 1];

			var lines = new List<string>();
			if (Console.IsInputRedirected)
			{
				string l;
				while ((l = Console.In.ReadLine()) != null) lines.Add(l);
			}
			Igra.Launch(data);
			if (lines.Count == 0)
			{
				Console.WriteLine("(no input: the game runs for 5 seconds)");
				Console.WriteLine(Igra.Do("wait 5"));
			}
			foreach (var line in lines)
			{
				if (Engine.QuitRequested) break;
				Console.WriteLine("> " + line);
				var said = Igra.Do(line);
				if (said != null) Console.WriteLine(said);
			}
			PlayerPrefs.Save();
			return 0;
		}
	}
}
