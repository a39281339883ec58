// Scene 0, the intro: the platform's receiver (Komunikacija_Intro), the notifications and the save
// keeper, which stay for the game scene (DontDestroyOnLoad in their Awake).
using UnityEngine;

namespace Host
{
	public static class Scena0
	{
		public static void Build()
		{
			Scena.Begin();
			var kamera = Scena.Obj("Main Camera", null, 0f, 0f, -150f);
			kamera.tag = "MainCamera";
			kamera.Add<Camera>().orthographicSize = 20f;

			var komunikacija = Scena.Obj("Komunikacija").Add<Komunikacija_Intro>();
			Scena.Obj("Notifikacije").Add<Notifikacije>();
			Scena.Obj("GameControl").Add<GameControl>();

			Scena.Finish(new[] { kamera, komunikacija.gameObject });
		}
	}
}
