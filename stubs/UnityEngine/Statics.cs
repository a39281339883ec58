// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, PlayerPrefs,
// Resources and Debug. Time is game time stepped by Engine.Frame; input is what the host feeds;
// PlayerPrefs live in memory and in the file that the host names; Resources are read from the
// Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static double timeD;
		public static float time { get { return (float)timeD; } }
		public static float deltaTime { get; private set; }
		internal static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		internal static int frameCount { get; private set; }

		internal static void BeginFrame(float length)
		{
			frameCount++;
			unscaledDeltaTime = length;
			deltaTime = length * timeScale;
			timeD += deltaTime;
		}
		internal static void Reset() { timeD = 0; deltaTime = 0; frameCount = 0; fixedDeltaTime = 0.02f; timeScale = 1f; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	/// <summary>
	/// Holds only a position and a phase, unlike Unity's Touch, which also carries fingerId,
	/// deltaPosition, tapCount and more.
	/// </summary>
	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	/// <summary>
	/// Only these two keys exist in this stub, unlike Unity's full KeyCode list, though their
	/// values match Unity's.
	/// </summary>
	public enum KeyCode { Escape = 27, J = 106 }

	// The mouse, and one touch that mirrors it (the host's pointer), plus keys pressed by the host.
	public sealed class Input
	{
		static bool held, down, up, pendingDown, pendingUp;
		static Vector3 position, previous, pendingPosition;
		static readonly List<KeyCode> keysDown = new List<KeyCode>(), keysUp = new List<KeyCode>(), pendingKeys = new List<KeyCode>();

		public static Vector3 mousePosition { get { return position; } }
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub; Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static int touchCount { get { return held || up ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
			Vector3 d = position - previous;
			TouchPhase phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : d.magnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { position = position, phase = phase };
		}

		// The host's pointer: each change is seen from the next frame on.
		public static void PointerDown(Vector2 at) { pendingPosition = at; pendingDown = true; }
		public static void PointerMove(Vector2 at) { pendingPosition = at; }
		public static void PointerUp(Vector2 at) { pendingPosition = at; pendingUp = true; }
		public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

		internal static void BeginFrame()
		{
			previous = position;
			position = pendingPosition;
			down = up = false;
			keysUp.Clear(); keysUp.AddRange(keysDown); keysDown.Clear();
			keysDown.AddRange(pendingKeys); pendingKeys.Clear();
			if (pendingDown) { pendingDown = false; down = true; held = true; previous = position; }
			else if (pendingUp && held) { pendingUp = false; up = true; held = false; }
			else pendingUp = false;
		}

		internal static void Reset()
		{
			held = down = up = pendingDown = pendingUp = false;
			position = previous = pendingPosition = Vector3.zero;
			keysDown.Clear(); keysUp.Clear(); pendingKeys.Clear();
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// Plain fields with fixed defaults that code may overwrite, unlike Unity, where the width
		/// and height are read-only and come from the real display.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		internal const int SystemSetting = -2;
	}

	public sealed class Application
	{
		public static int targetFrameRate = -1;
		// Where the game keeps its files (the host points it at its data folder).
		public static string persistentDataPath = AppContext.BaseDirectory;
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		// The load happens at the end of the frame, as in Unity.
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void Quit() { Engine.QuitRequested = true; PlayerPrefs.SaveIfChanged(); }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
	}

	// Kept in memory, and written to the host's file at the end of each frame in which it changed.
	public sealed class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool changed;
		static string file;

		public static string File
		{
			set { file = value; Read(); }
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; changed = true; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; changed = true; }
		public static void DeleteKey(string key) { values.Remove(key); changed = true; }
		public static void DeleteAll() { values.Clear(); changed = true; }
		public static void Save() { changed = true; SaveIfChanged(); }
		public static string ValueText(string key) { object v; return values.TryGetValue(key, out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null; }
		public static IEnumerable<string> Keys { get { return values.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList(); } }

		internal static void Reset() { values.Clear(); changed = false; file = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		static void Read()
		{
			values.Clear();
			changed = false;
			if (file == null || !System.IO.File.Exists(file)) return;
			foreach (var line in System.IO.File.ReadAllLines(file))
			{
				var parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), v = Unescape(parts[2]);
				if (parts[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}

		internal static void SaveIfChanged()
		{
			if (!changed || file == null) return;
			changed = false;
			var lines = values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
				(kv.Value is int ? "i" : "s") + "\t" + Escape(kv.Key) + "\t"
				+ Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			System.IO.File.WriteAllLines(file, lines);
		}
	}

	public sealed class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			Object found;
			if (cache.TryGetValue(path, out found)) return found;
			string full = Path.Combine(Folder, path.Replace('/', Path.DirectorySeparatorChar));
			foreach (var ext in new[] { ".xml", ".txt", ".bytes" })
				if (System.IO.File.Exists(full + ext)) found = new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(full + ext) };
			foreach (var ext in new[] { ".png", ".jpg" })
				if (found == null && System.IO.File.Exists(full + ext)) found = new Texture2D { name = Path.GetFileName(path) };
			if (found != null) cache[path] = found;
			return found;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which frees assets that are no longer
		/// referenced and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
