/*
 * A persistent singleton that schedules reminder notifications through WinGame when the player has
 * them enabled: one per weapon still being crafted, a daily-bonus reminder one day after the
 * stored resume time, and a weekly one seven days after it. Otkazi_sve_notifikacije forwards a
 * cancel-all to WinGame.
 */
using System;
using Game;
using UnityEngine.UI;
using UnityEngine;

public class Notifikacije : MonoBehaviour {

	public static Notifikacije notif;

	

	/// <summary>
	/// The first instance survives scene loads and becomes notif; any later copy destroys itself.
	/// </summary>
	void Awake()
	{
		if (notif == null) {
			DontDestroyOnLoad (gameObject);

			notif=this;
		} else if(notif != this){
			Destroy(gameObject);
		}
		
	}

	public void Otkazi_sve_notifikacije()
	{
		WinGame.Otkazi_sve_notifikacije ();
	}

	public void Zakazi_notifikacije()
	{
		// GetInt returns 0 for a missing key, so nothing is scheduled until "notif" is set to 1.
		if (PlayerPrefs.GetInt ("notif") == 1) {
			Proveri_Oruzja_Koja_Se_Trenutno_Sklapaju_i_Zakazi ();
			
			Zakazi_Dnevnu_Notifikaciju ();
			Zakazi_Nedeljnu_Notifikaciju ();
		}
	}

	private void Zakazi_Nedeljnu_Notifikaciju()
	{
		
		string[] notif_tekst={"Come! It's payback time!!" ,"Nervous?? Come and play this stress relief game now!" , "Let's kill the boredom right away!" , "Spin for the win! Get diamonds and unlock new weapons!"};
		
		string tekstic = notif_tekst [UnityEngine.Random.Range(0,notif_tekst.Length)];

		// Without a stored resume time, this falls back to now, so the reminder lands seven days
		// from now.
		string vreme_pozivanja_a=PlayerPrefs.GetString ("vreme_resume_a", DateTime.Now.ToString());
		
		DateTime poziv=Convert.ToDateTime(vreme_pozivanja_a).AddDays(7);
		
		WinGame.Zakazi_notifikaciju (tekstic, poziv, 1);
	}
	
	private void Zakazi_Dnevnu_Notifikaciju()
	{
		
		string[] notif_tekst={"Don't miss your Daily Bonus! Play Beat the Dictators now! :)","Come and get your Daily bonus now! ","Daily Bonus is here - grab it now! ;)" };
		
		string tekstic = notif_tekst [UnityEngine.Random.Range(0,notif_tekst.Length)];
		
		string vreme_pozivanja_a=PlayerPrefs.GetString ("vreme_resume_a", DateTime.Now.ToString());
		
		DateTime poziv=Convert.ToDateTime(vreme_pozivanja_a).AddDays(1);
		
		WinGame.Zakazi_notifikaciju (tekstic, poziv, 2);
	}
	
	private void Proveri_Oruzja_Koja_Se_Trenutno_Sklapaju_i_Zakazi()
	{
		// Crafting data is stored per category in keys suffixed 1 through 5, each holding parallel
		// flag and remaining-time arrays indexed by weapon.
		for (int org1 = 1; org1< 6; org1++) {
			
			bool[] trenutno_se_sklapa_5=PlayerPrefsX.GetBoolArray(("sklapanje_u_toku_"+org1.ToString()));
			float[] vreme_preostalo_5=PlayerPrefsX.GetFloatArray(("preostalo_vreme_za_sklapanje_"+org1.ToString()));
			
			if(trenutno_se_sklapa_5.Length>0)
			{
				for (int org2=0; org2<trenutno_se_sklapa_5.Length;org2++)
				{
					if(trenutno_se_sklapa_5[org2])
					{
						// The cast truncates, so 59.9 remaining seconds schedules 59 seconds from
						// now.
						int sekundi=(int)vreme_preostalo_5[org2];
						Zakazi_Notifikaciju_Za_Oruzje(org2,org1,sekundi);
						
					}
				}
			}
			
		}
		
	}

	public void Zakazi_Notifikaciju_Za_Oruzje(int indeks_oruzja, int r_b_kategorije, int vreme_u_sekundama)
	{
		
		string tekstic="Your weapon has been crafted! Play now!";

		DateTime poziv=System.DateTime.Now.AddSeconds(vreme_u_sekundama);
		
		// Each weapon notification is scheduled with the same id 3.
		WinGame.Zakazi_notifikaciju(tekstic,poziv, 3);
		
		
	}

}
