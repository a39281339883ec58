// Stand-in for Game.WinGame, the platform bridge of the Windows build (ads, store, social, analytics,
// notifications). The platform answers a request the way it does on a device: by a message with a
// string to the GameObject named "Komunikacija", delivered at the next frame, from what this machine
// really has. The network checks answer from the machine's network state; no ad or video is shown
// (NemaVideo, Greska_Video); social calls open nothing; nothing is ever bought here (no Kupljen_* is
// sent); notifications are kept in a list and printed; analytics events are printed.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;

namespace Game
{
	public static class WinGame
	{
		public const string Receiver = "Komunikacija";
		public static readonly List<string> Notifications = new List<string>();

		static void Answer(string method) { Engine.PostMessage(Receiver, method, ""); }
		static void Say(string what) { Debug.Log("WinGame: " + what); }
		static bool Online() { return NetworkInterface.GetIsNetworkAvailable(); }

		public static void Proveri_Net_za_Rate() { Answer(Online() ? "Ima_Net_za_rate" : "Nema_Net_za_rate"); }
		public static void Proveri_Net_Za_Daily_Bonus() { if (Online()) Answer("Proveri_Daily_Bonus"); }
		public static void Proveri_Video() { Answer("NemaVideo"); }
		public static void Video_Reklame() { Say("no video to show"); Answer("Greska_Video"); }
		public static void Reklame(int place) { Say("no ad shown (place " + place + ")"); }
		public static void Skloni_Reklamu() { Say("no ad to hide"); }
		public static void Rate() { Say("rate page not opened"); }
		public static void MoreApps() { Say("store page not opened"); }
		public static void SelektovanJezik(string language) { Say("language " + language); }
		public static void Lajkuj() { Say("Facebook page not opened"); }
		public static void Lajkuj_2() { Say("Facebook page not opened"); }
		public static void Tvitni() { Say("Twitter not opened"); }
		public static void Tvitni_Zaprati() { Say("Twitter not opened"); }
		public static void Rusko_Govno() { Say("VK page not opened"); }
		public static void Flurry_Event(string name) { Say("event " + name); }

		public static void Zakazi_notifikaciju(string text, DateTime when, int id)
		{
			Notifications.Add(id + "|" + when.ToString() + "|" + text);
			Say("notification " + id + " at " + when + ": " + text);
		}

		public static void Otkazi_sve_notifikacije()
		{
			Notifications.Clear();
			Say("notifications cancelled");
		}
	}
}
