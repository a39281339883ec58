// Stand-in for PlayerPrefsX, the outside script that keeps arrays in PlayerPrefs. Written from its
// callers in src/: each array is kept under its key as one PlayerPrefs string of its values.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	static bool Set<T>(string key, T[] values, Func<T, string> write)
	{
		// The values are joined into plain text with semicolons, where the real PlayerPrefsX
		// stores a Base64 string of packed bytes, so the string kept under each key differs.
		PlayerPrefs.SetString(key, string.Join(";", values.Select(write)));
		return true;
	}

	static T[] Get<T>(string key, Func<string, T> read)
	{
		if (!PlayerPrefs.HasKey(key)) return new T[0];
		string s = PlayerPrefs.GetString(key);
		return s.Length == 0 ? new T[0] : s.Split(';').Select(read).ToArray();
	}

	static T[] Get<T>(string key, T defaultValue, int defaultSize, Func<string, T> read)
	{
		if (PlayerPrefs.HasKey(key)) return Get(key, read);
		return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
	}

	static int ReadInt(string s) { return int.Parse(s, CultureInfo.InvariantCulture); }
	static float ReadFloat(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static bool ReadBool(string s) { return s == "1"; }

	public static bool SetIntArray(string key, int[] intArray) { return Set(key, intArray, v => v.ToString(CultureInfo.InvariantCulture)); }
	public static int[] GetIntArray(string key) { return Get(key, ReadInt); }
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) { return Get(key, defaultValue, defaultSize, ReadInt); }

	public static bool SetBoolArray(string key, bool[] boolArray) { return Set(key, boolArray, v => v ? "1" : "0"); }
	public static bool[] GetBoolArray(string key) { return Get(key, ReadBool); }
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) { return Get(key, defaultValue, defaultSize, ReadBool); }

	public static bool SetFloatArray(string key, float[] floatArray) { return Set(key, floatArray, v => v.ToString("R", CultureInfo.InvariantCulture)); }
	public static float[] GetFloatArray(string key) { return Get(key, ReadFloat); }
}
