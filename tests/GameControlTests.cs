using UnityEngine;
using Xunit;

namespace Tests
{
	public class GameControlTests
	{
		[Fact]
		public void SavedValuesComeBackIntoPlayerPrefs()
		{
			Igrac.Novo();
			PlayerPrefs.SetInt("br_xp", 70);
			PlayerPrefs.SetInt("lvl_igraca", 4);
			PlayerPrefs.SetInt("br_novcica", 1234);
			PlayerPrefs.SetInt("br_dijamanata", 56);
			PlayerPrefs.SetInt("br_ozivljavanja", 7);
			GameControl.control.Save();

			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("br_xp", 5);
			GameControl.control.Load();
			GameControl.control.Zapamti_U_PP();

			Assert.Equal(70, PlayerPrefs.GetInt("br_xp"));
			Assert.Equal(4, PlayerPrefs.GetInt("lvl_igraca"));
			Assert.Equal(1234, PlayerPrefs.GetInt("br_novcica"));
			Assert.Equal(56, PlayerPrefs.GetInt("br_dijamanata"));
			Assert.Equal(7, PlayerPrefs.GetInt("br_ozivljavanja"));
		}

		[Fact]
		public void LoadWithoutASaveGivesZeros()
		{
			Igrac.Novo();
			GameControl.control.Load();
			Assert.Equal(0, GameControl.control.cloud_xp);
			Assert.Equal(0, GameControl.control.cloud_coins);
			Assert.Equal(0, GameControl.control.cloud_hearts);
		}
	}
}
