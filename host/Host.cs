// The start of the game: plays the part of the Unity player. It launches the game (scene 0, the
// intro, then scene 1), steps frames in game time and turns typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Igra
	{
		public static string DataFolder { get; private set; }
		// How long the intro scene runs before the game scene is loaded.
		public const float IntroLength = 0.5f;

		// A new launch of the game with its saved data in this folder.
		public static void Launch(string dataFolder)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Directory.CreateDirectory(dataFolder);
			DataFolder = dataFolder;
			Engine.Reset();
			Animation.UnlistedClipLength = Scena.ClipLength;
			ResetStatics();
			Screen.width = 1280;
			Screen.height = 720;
			Application.persistentDataPath = dataFolder;
			PlayerPrefs.File = Path.Combine(dataFolder, "prefs.txt");
			Engine.Scenes[0] = Scena0.Build;
			Engine.Scenes[1] = Scena1.Build;
			Engine.LoadLevel(0);
			Engine.Run(IntroLength);
			Application.LoadLevel(1);
			Engine.Frame();
			// The platform reports the cloud save once the game has started.
			Engine.PostMessage(Game.WinGame.Receiver, "Proveri_Cloud_Save", "");
			Engine.Frame();
		}

		// A new process: the game's statics start from their initial values (taken once, before the
		// game's first launch in this process, and put back at every launch).
		static Dictionary<FieldInfo, object> initial;

		static object Copy(object v)
		{
			var a = v as Array;
			if (a != null) return a.Clone();
			var l = v as System.Collections.IList;
			if (l != null && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), l);
			return v;
		}

		static void ResetStatics()
		{
			if (initial == null)
			{
				initial = new Dictionary<FieldInfo, object>();
				foreach (var asm in new[] { typeof(Komunikacija).Assembly, typeof(Game.WinGame).Assembly })
					foreach (var t in asm.GetTypes())
					{
						if (t.IsGenericTypeDefinition || t.Namespace == "UnityEngine") continue;
						System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
						foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
					}
			}
			foreach (var kv in initial) kv.Key.SetValue(null, Copy(kv.Value));
			Game.WinGame.Notifications.Clear();
		}

		// ------------------------------------------------------------ the typed commands
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			var all = Engine.AllObjects().Where(g => !Engine.IsPrefab(g) && g.name == path[path.Length - 1] && PathEndsWith(g.transform, path)).ToList();
			return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
		}

		static bool PathEndsWith(Transform t, string[] path)
		{
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != path[i]) return false;
			return true;
		}

		// Where an object is on the screen: the middle of its collider, else its position.
		public static Vector2 ScreenPoint(GameObject go)
		{
			var c = go.GetComponent<Collider>();
			Vector3 p = go.transform.position;
			if (c != null) p = c.bounds.center;
			return Camera.main.WorldToScreenPoint(p);
		}

		static Vector2 Point(string[] a, int at)
		{
			float x, y;
			if (a.Length > at + 1 && float.TryParse(a[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				&& float.TryParse(a[at + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return new Vector2(x, y);
			if (a.Length <= at) return Input.mousePosition;
			var go = Find(string.Join(" ", a.Skip(at)));
			if (go == null) throw new ArgumentException("no object named " + string.Join(" ", a.Skip(at)));
			return ScreenPoint(go);
		}

		// A number that a command takes, or what was wrong.
		static float Number(string[] a, int at, string usage)
		{
			float n;
			if (a.Length > at && float.TryParse(a[at], NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return n;
			throw new ArgumentException(usage);
		}

		// Game time passes; in the background (paused) no frames run and real time passes instead.
		public static void Wait(float seconds)
		{
			if (Engine.Paused) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(seconds));
			else Engine.Run(seconds);
		}

		// One command, as the host reads it; returns what it prints (what was wrong, for a mistaken one).
		public static string Do(string line)
		{
			string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) return null;
			try { return Play(a); }
			catch (ArgumentException e) { return e.Message; }
		}

		static string Play(string[] a)
		{
			KeyCode key;
			switch (a[0])
			{
				case "down": Input.PointerDown(Point(a, 1)); Engine.Frame(); return null;
				case "move": Input.PointerMove(Point(a, 1)); Engine.Frame(); return null;
				case "up": Input.PointerUp(Point(a, 1)); Engine.Frame(); return null;
				case "tap":
					var p = Point(a, 1);
					Input.PointerDown(p); Engine.Run(0.1f);
					Input.PointerUp(p); Engine.Frame(); Engine.Frame();
					return null;
				case "wait": Wait(Number(a, 1, "usage: wait SECONDS")); return Status();
				case "key":
					if (a.Length < 2 || !Enum.TryParse(a[1], out key) || !Enum.IsDefined(typeof(KeyCode), key)) return "no key " + string.Join(" ", a.Skip(1));
					Input.PressKey(key); Engine.Frame(); Engine.Frame(); return null;
				case "hit":
					if (a.Length < 3) return "usage: hit A B [SPEED]";
					var x = Find(a[1]); var y = Find(a[2]);
					if (x == null || y == null) return "no object named " + (x == null ? a[1] : a[2]);
					bool dodir = Engine.ReportContact(x, y, a.Length > 3 ? Number(a, 3, "usage: hit A B [SPEED]") : 50f);
					Engine.Run(0.1f);
					return dodir ? null : "no contact: " + a[1] + " or " + a[2] + " has no enabled collider";
				case "pause": Engine.Pause(true); Engine.Frame(); return null;
				case "resume": Engine.Pause(false); Engine.Frame(); return null;
				case "show": return Show(string.Join(" ", a.Skip(1)));
				case "prefs": return Prefs(a.Length > 1 ? a[1] : null);
				case "quit": Application.Quit(); return "quit";
				default: return "unknown command: " + a[0];
			}
		}

		public static string Status()
		{
			return string.Format(CultureInfo.InvariantCulture, "[t={0:F1}s] health {1}, coins {2}, diamonds {3}, hearts {4}, xp {5}, level {6}, weapon {7}",
				Time.time, KontrolerHealth.Health, PlayerPrefs.GetInt("br_novcica"), PlayerPrefs.GetInt("br_dijamanata"),
				PlayerPrefs.GetInt("br_ozivljavanja", 10), PlayerPrefs.GetInt("br_xp"), PlayerPrefs.GetInt("lvl_igraca"), PlayerPrefs.GetInt("selektovanoOR"));
		}

		public static string Show(string name)
		{
			var go = Find(name);
			if (go == null) return "no object named " + name;
			var texts = new List<string>();
			go.transform.Walk(t =>
			{
				if (!t.gameObject.activeInHierarchy) return;
				var e = t.GetComponent<EasyFontTextMesh>();
				if (e != null && e.Text.Length > 0) texts.Add(e.Text.Replace("\n", " "));
				var m = t.GetComponent<TextMesh>();
				if (m != null && m.text.Length > 0) texts.Add(m.text.Replace("\n", " "));
			});
			return string.Format(CultureInfo.InvariantCulture, "{0}: {1} at {2}{3}", name, go.activeInHierarchy ? "active" : "inactive",
				go.transform.position, texts.Count > 0 ? ", texts: " + string.Join(" | ", texts) : "");
		}

		public static string Prefs(string key)
		{
			var keys = key == null ? PlayerPrefs.Keys : PlayerPrefs.Keys.Where(k => k == key);
			return string.Join(Environment.NewLine, keys.Select(k => k + " = " + PlayerPrefs.ValueText(k)));
		}
	}
}
