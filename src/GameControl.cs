/*
 * A singleton that survives scene loads moves five player counters between PlayerPrefs and a
 * five-line text file in the persistent data path. Save writes the current PlayerPrefs values,
 * using 0, 0, 1000, 100 and 10 for missing keys. Load reads the file back into the cloud_ fields.
 * Zapamti_U_PP then writes those fields to PlayerPrefs, together with three keys set to fixed
 * values. Call Load before Zapamti_U_PP, or the fields it writes still hold zeros or older values.
 */
using UnityEngine;
using System.IO;

public class GameControl : MonoBehaviour {

	public static GameControl control;

	public int cloud_xp;
	public int cloud_level;
	public int cloud_coins;
	public int cloud_diamonds;
	public int cloud_hearts;

	/// <summary>
	/// The first instance becomes control and is kept across scene loads, and any later instance
	/// destroys its whole GameObject.
	/// </summary>
	void Awake () {
		if (control == null) {
			DontDestroyOnLoad (gameObject);
			control = this;
		} else if (control != this) {
			Destroy (gameObject);
		}
	}

	string Putanja () {
		return Path.Combine (Application.persistentDataPath, "playerInfo.dat");
	}

	public void Save () {
		File.WriteAllLines (Putanja (), new string[] {
			PlayerPrefs.GetInt ("br_xp", 0).ToString (),
			PlayerPrefs.GetInt ("lvl_igraca", 0).ToString (),
			PlayerPrefs.GetInt ("br_novcica", 1000).ToString (),
			PlayerPrefs.GetInt ("br_dijamanata", 100).ToString (),
			PlayerPrefs.GetInt ("br_ozivljavanja", 10).ToString ()
		});
	}

	public void Load () {
		// Zeroing first means a missing file leaves all five at 0. A file with fewer than five
		// lines throws IndexOutOfRangeException, and a non-integer line throws, keeping the fields
		// already parsed.
		cloud_xp = cloud_level = cloud_coins = cloud_diamonds = cloud_hearts = 0;
		if (File.Exists (Putanja ())) {
			string[] vrednosti = File.ReadAllLines (Putanja ());
			cloud_xp = int.Parse (vrednosti [0]);
			cloud_level = int.Parse (vrednosti [1]);
			cloud_coins = int.Parse (vrednosti [2]);
			cloud_diamonds = int.Parse (vrednosti [3]);
			cloud_hearts = int.Parse (vrednosti [4]);
		}
	}

	public void Zapamti_U_PP () {
		PlayerPrefs.SetInt ("br_xp", cloud_xp);
		PlayerPrefs.SetInt ("lvl_igraca", cloud_level);
		PlayerPrefs.SetInt ("br_novcica", cloud_coins);
		PlayerPrefs.SetInt ("br_dijamanata", cloud_diamonds);
		PlayerPrefs.SetInt ("br_ozivljavanja", cloud_hearts);
		PlayerPrefs.SetInt ("gomilica", 1);
		PlayerPrefs.SetInt ("tutorial_zavrsen", 1);
		PlayerPrefs.SetInt ("Korak_tut", 21);
	}
}
