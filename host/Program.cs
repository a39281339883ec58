// dotnet run --project host [-- --data FOLDER]: starts the game and plays the commands typed on
// standard input (see README.md); with no input it runs the game for a few seconds.
using System;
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

			Igra.Launch(data);
			// One command a line, played as it is typed (or piped), until quit or the end of the input.
			string line;
			bool any = false;
			while (!Engine.QuitRequested && (line = Console.In.ReadLine()) != null)
			{
				any = true;
				Console.WriteLine("> " + line);
				var said = Igra.Do(line);
				if (said != null) Console.WriteLine(said);
			}
			if (!any)
			{
				Console.WriteLine("(no input: the game runs for 5 seconds)");
				Console.WriteLine(Igra.Do("wait 5"));
			}
			PlayerPrefs.Save();
			return 0;
		}
	}
}
