/*
 * Central sound player: other code calls its public methods on game events (button clicks,
 * pickups, missions, damage, and weapon fire, reload, explosion, throw, stab and jump), and each
 * method plays one or more AudioSources. Almost every play request is skipped when the static
 * EkranSettings.zvuk flag is false. Weapon methods take a numeric weapon id and map it through a
 * switch, usually in pairs of ids that share one sound. They play either a fixed slot of
 * zvuci_puske or a pooled source. The pooled lookups pick a child of a parent Transform, so
 * overlapping hits can sound at once. Coroutines space out repeated sounds and delayed reload
 * clicks.
 */
using UnityEngine;
using System.Collections;

public class KontrolerZvuka : MonoBehaviour 
{
	//MuzickeZvuci
	public AudioSource[] pozadinske;
	public GameObject[] pozadinske_obj;

	//OsnovniBackgroundZvukovi
	
		public AudioSource zvuk_dugme;
	
		/// <summary>
		/// Each child is a pool whose own children carry AudioSources; child 0 is used for coin
		/// pickup, 1 for coin click, 2 for diamond pickup and 3 for coin emit.
		/// </summary>
		public Transform zvuci_novcic_parent;
	
		public AudioSource zvuk_skupljen_item;
	
		public AudioSource otvara_interfejs;
	
		public AudioSource zvuk_weapon_upgrade;
	
		public AudioSource zvuk_weapon_unlock;
	
		public AudioSource zvuk_dictator_unlock;
	
		public AudioSource zvuk_ispunjena_misija;

		public AudioSource zvuk_skipovana_misija;
	
		public AudioSource zvuk_notification;

		public AudioSource zvuk_ozivljavanje;

		public AudioSource zvuk_umiranje;

		/// <summary>
		/// Random hurt sounds picked in Ouch; bool_ouch stays true while one of them is still
		/// playing, blocking another.
		/// </summary>
		public AudioSource[] zvuci_ouch;

		bool bool_ouch;


	//WeaponZvukovi
	
		public AudioSource[] zvuci_puske;

		/// <summary>
		/// The start clip plays first, and the looping clip is only started by Water once the start
		/// clip has finished.
		/// </summary>
		public AudioSource zvuk_pocetak_water_pistol, zvuk_water_pistol;
	
		/// <summary>
		/// Like zvuci_novcic_parent, each child of these parents is a pool of AudioSources selected
		/// by number in the matching Pusti_Zvuk_*_iz_Poola method.
		/// </summary>
		public Transform zvuci_eksplozija_parent;

		public Transform zvuci_bacanja_parent;

		public Transform zvuci_ubadanja_parent;

		public Transform zvuci_skokova_parent;
	
		public AudioSource zvuk_zaledjivanja;
		
		public AudioSource bokserska_rukavica_kukavica;
	
		public AudioSource zvuk_armadilo;

		public AudioSource fanfare_zvuk, zvuk_pingvin;

		/// <summary>
		/// Children are played in a shuffled order: niz_indekasa_dece holds that order,
		/// indeks_prdez is the cursor into it, and the flag marks that the order has been built.
		/// </summary>
		public Transform parent_poola_zvukova_prdeza;
		int indeks_prdez;
		int[] niz_indekasa_dece;
		bool inicijalizovan_niz_za_prdeze;

	/// <summary>
	/// Mutes music and the whole AudioListener. The listener volume is set inside the loop, so with
	/// an empty pozadinske array it is left as it was.
	/// </summary>
	public void Iskljucen()
	{
		for(int i = 0; i < pozadinske.Length; i++)
		{
			pozadinske[i].volume = 0f;
			AudioListener.volume = 0f;
		}
	}
	
	/// <summary>
	/// Restores music to 0.1 and the listener to full volume. As in Iskljucen, nothing changes when
	/// pozadinske is empty.
	/// </summary>
	public void Ukljucen()
	{
		for(int i = 0; i < pozadinske.Length; i++)
		{
			pozadinske[i].volume = .1f;
			AudioListener.volume = 1f;
		}
	}

	/// <summary>
	/// indeks is 1-based. For example, indeks 2 activates only pozadinske_obj[1], and indeks 0 or
	/// any value above the array length leaves every music object inactive. Volume is reapplied
	/// from EkranSettings.zvuk for every track on each call.
	/// </summary>
	public void Pozadinska(int indeks)
	{
		for(int i = 0; i < pozadinske.Length; i++)
		{
			if(!EkranSettings.zvuk)
			{
				pozadinske[i].volume = 0f;
			}
			else
			{
				pozadinske[i].volume = .1f;
			}
			// Every object is deactivated before the chosen one is switched back on, so at most
			// one track object stays active.
			pozadinske_obj[i].SetActive(false);
			if(i == indeks - 1)
			{
				pozadinske_obj[i].SetActive(true);
			}
		}
	}

	public void Pusti_Zvuk_Dugme()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_dugme.Play();
		}
	}

	public void Pusti_Zvuk_Skupljen_Novcic()
	{
		if(EkranSettings.zvuk)
		{
			Pusti_Zvuk_Novcic_iz_Poola(0);
		}
	}

	/// <summary>
	/// Ten coin sounds 0.05 s apart, about half a second in all. Each one is still gated by
	/// EkranSettings.zvuk inside Pusti_Zvuk_Skupljen_Novcic.
	/// </summary>
	public void Pusti_10_Novcic_Zvukova()
	{
		StartCoroutine("Kor_10_Novcic_Zvukova");
	}
	/// <summary>
	/// Started by name, so the string must match this method name exactly.
	/// </summary>
	IEnumerator Kor_10_Novcic_Zvukova()
	{
		for(int i = 0; i < 10; i++)
		{
			Pusti_Zvuk_Skupljen_Novcic();
			yield return new WaitForSeconds(.05f);
		}
	}
	
	public void Klik_Na_Novcic()
	{
		if(EkranSettings.zvuk)
		{
			Pusti_Zvuk_Novcic_iz_Poola(1);
		}
	}

	public void Pusti_10_Dijamant_Zvukova()
	{
		StartCoroutine("Kor_10_Dijamant_Zvukova");
	}
	IEnumerator Kor_10_Dijamant_Zvukova()
	{
		for(int i = 0; i < 10; i++)
		{
			Pusti_Zvuk_Skupljen_Dijamant();
			yield return new WaitForSeconds(.07f);
		}
	}

	public void Pusti_10_Srce_Zvukova()
	{
		StartCoroutine("Kor_10_Srce_Zvukova");
	}
	/// <summary>
	/// Plays five diamond-pool sounds 0.07 s apart, reusing Pusti_Zvuk_Skupljen_Dijamant.
	/// </summary>
	IEnumerator Kor_10_Srce_Zvukova()
	{
		for(int i = 0; i < 5; i++)
		{
			Pusti_Zvuk_Skupljen_Dijamant();
			yield return new WaitForSeconds(.07f);
		}
	}

	public void Pusti_Zvuk_Skupljen_Dijamant()
	{
		if(EkranSettings.zvuk)
		{
			Pusti_Zvuk_Novcic_iz_Poola(2);
		}
	}

	public void Emit_Novcic()
	{
		if(EkranSettings.zvuk)
		{
			Pusti_Zvuk_Novcic_iz_Poola(3);
		}
	}

	/// <summary>
	/// Plays the first idle AudioSource in pool r_b_poola. For a pool of 3 with children 0 and 1
	/// playing, child 2 plays. If all are busy, child 0 is restarted and its current sound is cut
	/// off. Each pool therefore needs at least one child.
	/// </summary>
	public void Pusti_Zvuk_Novcic_iz_Poola(int r_b_poola)
	{
		int r_b_deteta = 0;
		for(; r_b_deteta < zvuci_novcic_parent.GetChild(r_b_poola).childCount; r_b_deteta++)
		{
			if(!zvuci_novcic_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.isPlaying)
			{
				break;
			}
		}
		// The loop ran to the end without finding an idle child.
		if(r_b_deteta == zvuci_novcic_parent.GetChild(r_b_poola).childCount)
		{
			r_b_deteta = 0;
		}
		zvuci_novcic_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.Play();
	}

	public void Pusti_Zvuk_Skupljen_Item()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_skupljen_item.Play();
		}
	}

	public void OtvaraInt()
	{
		if(EkranSettings.zvuk)
		{
			otvara_interfejs.Play();
		}
	}
	
	public void Weapon_Upgrade()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_weapon_upgrade.Play();
		}
	}
	
	public void Weapon_Unlock()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_weapon_unlock.Play();
		}
	}
	
	public void Dictator_Unlock()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_dictator_unlock.Play();
		}
	}

	public void Ispunjena_Misija()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_ispunjena_misija.Play();
		}
	}

	public void Skipovana_Misija()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_skipovana_misija.Play();
		}
	}

	public void Notification()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_notification.Play();
		}
	}

	public void Ozivi()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_ozivljavanje.Play();
		}
	}

	public void Umiranje()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_umiranje.Play();
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound. For 3 clips, r_b is 0 to 5 and only 0 to 2
	/// play, so roughly half the calls stay silent. With an empty array the range returns 0 and
	/// nothing plays.
	/// </summary>
	public void Ouch()
	{
		if(!bool_ouch && EkranSettings.zvuk)
		{
			int r_b = Random.Range(0, zvuci_ouch.Length *2);
			if(r_b < zvuci_ouch.Length)
			{
				bool_ouch = true;
				zvuci_ouch[r_b].Play();
				// Clears bool_ouch after exactly the chosen clip's length, so the next hurt sound
				// cannot overlap this one.
				StartCoroutine(Cekaj_Ouch(zvuci_ouch[r_b].clip.length));
			}
		}
	}
	IEnumerator Cekaj_Ouch(float vreme)
	{
		yield return new WaitForSeconds(vreme);
		bool_ouch = false;
	}
	
	/// <summary>
	/// Reload sound by weapon id. Listed ids that only break, such as 48, 49 and 54, make no sound.
	/// The others either play a slot at once, play it after a delay via Reload, or play repeated
	/// shell loads via PuniSacmaru. Slots up to 42 are used, so zvuci_puske needs at least 43
	/// entries.
	/// </summary>
	public void Menja_Sarzer(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			switch(r_b_oruzja)
			{
			case 48: //Desert Eagle
				break;
			case 49: //Colt
				break;
			case 54: //Zigzag
				break;
			case 59: //Revolver
				break;
			case 64: //Flintoff
				break;
			case 65: //Color
				break;
			case 66: //Vampire
				break;
			case 45: //Impact pistol
				zvuci_puske[1].Play();
				break;
			case 139:
				zvuci_puske[1].Play();
				break;
			case 46: //Semi auto rifle
				zvuci_puske[3].Play();
				break;
			case 147:
				zvuci_puske[3].Play();
				break;
			case 47: //Combat boltaction
				StartCoroutine(Reload(35, .3f));
				break;
			case 148:
				StartCoroutine(Reload(35, .3f));
				break;
			case 53: //Shotgun
				StartCoroutine(Reload(35, .3f));
				break;
			case 142:
				StartCoroutine(Reload(35, .3f));
				break;
			case 58: //Drobljace
				StartCoroutine(Reload(35, .3f));
				break;
			case 149:
				StartCoroutine(Reload(35, .3f));
				break;
			case 52: //Sniper Rifle
				StartCoroutine(Reload(35, .3f));
				break;
			case 146:
				StartCoroutine(Reload(35, .3f));
				break;
			case 51: //BFG
				StartCoroutine(PuniSacmaru(6));
				break;
			case 145:
				StartCoroutine(PuniSacmaru(6));
				break;
			case 56: //LMG
				StartCoroutine(PuniSacmaru(6));
				break;
			case 143:
				StartCoroutine(PuniSacmaru(6));
				break;
			case 130: //CrossBow
				zvuci_puske[37].Play();
				break;
			case 161:
				zvuci_puske[37].Play();
				break;
			case 61: //Sacmara
				zvuci_puske[37].Play();
				break;
			case 153:
				zvuci_puske[37].Play();
				break;
			case 50: //Atom Splitter
				zvuci_puske[38].Play();
				break;
			case 140:
				zvuci_puske[38].Play();
				break;
			case 67: //NRC
				StartCoroutine(Reload(35, .3f));
				break;
			case 158:
				StartCoroutine(Reload(35, .3f));
				break;
			case 62: //Assault rifle
				StartCoroutine(Reload(39, .5f));
				break;
			case 152:
				StartCoroutine(Reload(39, .5f));
				break;
			case 55: //Minigun
				StartCoroutine(Reload(39, .3f));
				break;
			case 150:
				StartCoroutine(Reload(39, .3f));
				break;
			case 60: //Plazma
				StartCoroutine(Reload(40, .3f));
				break;
			case 154:
				StartCoroutine(Reload(40, .3f));
				break;
			case 63: //MyPortal Rifle
				StartCoroutine(Reload(41, .3f));
				break;
			case 155:
				StartCoroutine(Reload(41, .3f));
				break;
			case 57: //Machine Rifle
				StartCoroutine(Reload(42, .3f));
				break;
			case 160:
				StartCoroutine(Reload(42, .3f));
				break;
			}
		}
	}

	/// <summary>
	/// Waits 0.3 s, then plays slot 36 once per shell, each after waiting the clip's length. With 6
	/// shells and a 0.4 s clip, the last load sounds at 0.3 + 6 × 0.4 = 2.7 s.
	/// </summary>
	IEnumerator PuniSacmaru(int broj_metaka)
	{
		yield return new WaitForSeconds(.3f);
		for(int i = 0; i < broj_metaka; i++)
		{
			yield return new WaitForSeconds(zvuci_puske[36].clip.length);
			zvuci_puske[36].Play();
		}
	}

	/// <summary>
	/// Delays slot rb by vreme_pre_zvuka seconds. EkranSettings.zvuk is not rechecked after the
	/// wait.
	/// </summary>
	IEnumerator Reload(int rb, float vreme_pre_zvuka)
	{
		yield return new WaitForSeconds(vreme_pre_zvuka);
		zvuci_puske[rb].Play();
	}
	
	/// <summary>
	/// Fire sound by weapon id. Most gun ids play a fixed zvuci_puske slot (0 to 34), ids 119 and
	/// 182 go to the shuffled pool in PustiPrdez, and the thrown ids at the end use explosion
	/// pools. Ids not listed play nothing.
	/// </summary>
	public void Puca(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			switch(r_b_oruzja)
			{

			///////////////PUKAJU PUSKE///////////////////
			case 45: //Impact pistol
				zvuci_puske[0].Play();
				break;
			case 139:
				zvuci_puske[0].Play();
				break;
			case 46: //Semi auto rifle
				zvuci_puske[2].Play();
				break;
			case 147:
				zvuci_puske[2].Play();
				break;
			case 47: //Combat boltaction
				zvuci_puske[4].Play();
				break;
			case 148:
				zvuci_puske[4].Play();
				break;
			case 53: //Shotgun
				zvuci_puske[6].Play();
				break;
			case 142:
				zvuci_puske[6].Play();
				break;
			case 49: //Impact Pispol Upgradedz
				zvuci_puske[8].Play();
				break;
			case 141: //Desert Eagle
				zvuci_puske[9].Play();
				break;
			case 50: //Atom Splitter
				zvuci_puske[10].Play();
				break;
			case 140:
				zvuci_puske[11].Play();
				break;
			case 51: //BFG
				zvuci_puske[12].Play();
				break;
			case 145:
				zvuci_puske[13].Play();
				break;
			case 52: //Sniper Rifle
				zvuci_puske[14].Play();
				break;
			case 146:
				zvuci_puske[14].Play();
				break;
			case 68: //Half Life Gun
				zvuci_puske[16].Play();
				break;
			case 144:
				zvuci_puske[16].Play();
				break;
			case 67: //NRC
				zvuci_puske[17].Play();
				break;
			case 158:
				zvuci_puske[17].Play();
				break;
			case 83: //riot shield
				zvuci_puske[18].Play();
				break;
			case 174:
				zvuci_puske[18].Play();
				break;
			case 56: //LMG
				zvuci_puske[19].Play();
				break;
			case 143:
				zvuci_puske[19].Play();
				break;
			case 63: //Assault Rifle
				zvuci_puske[20].Play();
				break;
			case 155:
				zvuci_puske[21].Play();
				break;
			case 61:
				zvuci_puske[22].Play();
				break;
			case 153:
				zvuci_puske[22].Play();
				break;
			case 60: //Plasma Rifle
				zvuci_puske[23].Play();
				break;
			case 154:
				zvuci_puske[23].Play();
				break;
			case 59: //Revolver
				zvuci_puske[24].Play();
				break;
			case 156:
				zvuci_puske[24].Play();
				break;
			case 62: //Combat Boltaction - Assault Rifle
				zvuci_puske[25].Play();
				break;
			case 152:
				zvuci_puske[26].Play();
				break;
			case 55: //Minigun
				zvuci_puske[27].Play();
				break;
			case 150:
				zvuci_puske[27].Play();
				break;
			case 58: //Drobljace
				zvuci_puske[28].Play();
				break;
			case 149:
				zvuci_puske[29].Play();
				break;
			case 57: //MachineRifle
				zvuci_puske[30].Play();
				break;
			case 160:
				zvuci_puske[30].Play();
				break;
			case 54: //ZigZAg
				zvuci_puske[31].Play();
				break;
			case 151:
				zvuci_puske[31].Play();
				break;
			case 130: //CrossBow
				zvuci_puske[32].Play();
				break;
			case 161:
				zvuci_puske[32].Play();
				break;
			case 116:
				zvuci_puske[34].Play();
				break;
			case 229:
				zvuci_puske[34].Play();
				break;
			case 92:
				zvuci_puske[33].Play();
				break;
			case 232:
				zvuci_puske[33].Play();
				break;
			case 119:
				// PustiPrdez checks EkranSettings.zvuk again itself.
				PustiPrdez();
				break;
			case 182:
				PustiPrdez();
				break;
				
				///////////////////////BACAJU/////////////////////////////////
			
			case 101: //Dynamite
				// Thrown items that burst on release play from the explosion pools here rather
				// than from Bacanje.
				Pusti_Zvuk_Eksplozije_iz_Poola(13);
				break;
			case 189:
				Pusti_Zvuk_Eksplozije_iz_Poola(13);
				break;
			case 106: //Dynamite Upgradedz
				Pusti_Zvuk_Eksplozije_iz_Poola(13);
				break;
			case 188:
				Pusti_Zvuk_Eksplozije_iz_Poola(13);
				break;
			case 98: //Fragmentation
				Pusti_Zvuk_Eksplozije_iz_Poola(14);
				break;
			case 186:
				Pusti_Zvuk_Eksplozije_iz_Poola(14);
				break;
			case 103: //Frag RC
				Pusti_Zvuk_Eksplozije_iz_Poola(16);
				break;
			case 190:
				Pusti_Zvuk_Eksplozije_iz_Poola(16);
				break;
			case 117: //Space Bomb
				Pusti_Zvuk_Eksplozije_iz_Poola(18);
				break;
			case 183:
				Pusti_Zvuk_Eksplozije_iz_Poola(18);
				break;
			}
		}
	}

	/// <summary>
	/// Only starts the intro clip; the loop is left to Water.
	/// </summary>
	public void Pocinje_Water()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_pocetak_water_pistol.Play();
		}
	}

	/// <summary>
	/// Stops both water clips whatever EkranSettings.zvuk says, so a sound started before muting
	/// still ends.
	/// </summary>
	public void Kraj_Water()
	{
		if(zvuk_water_pistol.isPlaying)
		{
			zvuk_water_pistol.Stop();
		}
		if(zvuk_pocetak_water_pistol.isPlaying)
		{
			zvuk_pocetak_water_pistol.Stop();
		}
	}

	/// <summary>
	/// Meant to be called repeatedly. It does nothing while either clip is playing, so the loop
	/// starts only after the intro ends and never overlaps itself.
	/// </summary>
	public void Water()
	{
		if(EkranSettings.zvuk)
		{
			if(!zvuk_water_pistol.isPlaying && !zvuk_pocetak_water_pistol.isPlaying)
			{
				zvuk_water_pistol.Play();
			}
		}
	}

	/// <summary>
	/// Impact sound by weapon id, mostly explosion pools. Ids 85, 92 and 232 use the stab pools
	/// instead. Several weapons share pool 5, and ids not listed fall to the silent default.
	/// </summary>
	public void Eksplozija(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			switch(r_b_oruzja)
			{
			case 72: //Grenade launcher
				Pusti_Zvuk_Eksplozije_iz_Poola(0);
				break;
			case 163:
				Pusti_Zvuk_Eksplozije_iz_Poola(0);
				break;
			case 73: //Airstrike
				Pusti_Zvuk_Eksplozije_iz_Poola(1);
				break;
			case 164:
				Pusti_Zvuk_Eksplozije_iz_Poola(1);
				break;
			case 74: //Rocket launcher
				Pusti_Zvuk_Eksplozije_iz_Poola(2);
				break;
			case 165:
				Pusti_Zvuk_Eksplozije_iz_Poola(2);
				break;
			case 71: //Firework launcher
				Pusti_Zvuk_Eksplozije_iz_Poola(3);
				break;
			case 166:
				Pusti_Zvuk_Eksplozije_iz_Poola(3);
				break;
			case 82: //Trauma Bazuka
				Pusti_Zvuk_Eksplozije_iz_Poola(4);
				break;
			case 168:
				Pusti_Zvuk_Eksplozije_iz_Poola(4);
				break;
			case 80: //Ref Hammer
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 169:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 15:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 170:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 81: //Ref hammer Plugin
				Pusti_Zvuk_Eksplozije_iz_Poola(6);
				break;
			case 171:
				Pusti_Zvuk_Eksplozije_iz_Poola(6);
				break;
			case 84: //Pyro Fryer
				Pusti_Zvuk_Eksplozije_iz_Poola(7);
				break;
			case 172:
				Pusti_Zvuk_Eksplozije_iz_Poola(7);
				break;
			case 86: //Ion Cannon
				Pusti_Zvuk_Eksplozije_iz_Poola(8);
				break;
			case 173:
				Pusti_Zvuk_Eksplozije_iz_Poola(8);
				break;
			case 79: //Cluster Boom
				Pusti_Zvuk_Eksplozije_iz_Poola(9);
				break;
			case 175:
				Pusti_Zvuk_Eksplozije_iz_Poola(9);
				break;
			case 78: //HIV
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 177:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 75: //MiniMissile
				Pusti_Zvuk_Eksplozije_iz_Poola(11);
				break;
			case 179:
				Pusti_Zvuk_Eksplozije_iz_Poola(11);
				break;
			case 70: //FireGun
				Pusti_Zvuk_Eksplozije_iz_Poola(19);
				break;
			case 180:
				Pusti_Zvuk_Eksplozije_iz_Poola(19);
				break;
			case 54: //Zigzag
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 151:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 76: //Crossbow Upgradedx
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 167:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 77: //instaBow
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 176: //instabow Plugin
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 85: //Withering Zapper
				Pusti_Zvuk_Uboda_iz_Poola(4);
				break;
			case 178:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 200: //Crossbow Upgradec - Desert Eagle - Plugin
				Pusti_Zvuk_Eksplozije_iz_Poola(1);
				break;
			case 95: //Nuclear
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 230:
				Pusti_Zvuk_Eksplozije_iz_Poola(5);
				break;
			case 92: //Foot
				Pusti_Zvuk_Uboda_iz_Poola(9);
				break;
			case 232:
				Pusti_Zvuk_Uboda_iz_Poola(9);
				break;
			case 93: //Retard laser
				Pusti_Zvuk_Eksplozije_iz_Poola(15);
				break;
			case 226:
				Pusti_Zvuk_Eksplozije_iz_Poola(15);
				break;
			case 104: //Dynamite RC
				Pusti_Zvuk_Eksplozije_iz_Poola(17);
				break;
			case 194:
				Pusti_Zvuk_Eksplozije_iz_Poola(17);
				break;
			case 113: //Black Dynamite
				Pusti_Zvuk_Eksplozije_iz_Poola(17);
				break;
			case 195:
				Pusti_Zvuk_Eksplozije_iz_Poola(17);
				break;
			case 120: //Airstrike RC
				Pusti_Zvuk_Eksplozije_iz_Poola(21);
				break;
			case 197:
				Pusti_Zvuk_Eksplozije_iz_Poola(21);
				break;
			case 13:
				Pusti_Zvuk_Eksplozije_iz_Poola(20);
				break;
			case 155:
				Pusti_Zvuk_Eksplozije_iz_Poola(22);
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Plays explosion pool 10 without checking EkranSettings.zvuk, unlike the weapon methods.
	/// </summary>
	public void Arming_Warhead()
	{
		Pusti_Zvuk_Eksplozije_iz_Poola(10);
	}
	
	/// <summary>
	/// Same first-idle-or-restart-child-0 selection as the coin pool, over zvuci_eksplozija_parent.
	/// </summary>
	public void Pusti_Zvuk_Eksplozije_iz_Poola(int r_b_poola)
	{
		int r_b_deteta = 0;
		for(; r_b_deteta < zvuci_eksplozija_parent.GetChild(r_b_poola).childCount; r_b_deteta++)
		{
			if(!zvuci_eksplozija_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.isPlaying)
			{
				break;
			}
		}
		if(r_b_deteta == zvuci_eksplozija_parent.GetChild(r_b_poola).childCount)
		{
			r_b_deteta = 0;
		}
		zvuci_eksplozija_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.Play();
	}

	/// <summary>
	/// Throw or swing sound by weapon id. The same id can also appear in Ubod or Eksplozija, so one
	/// action may trigger several of these methods.
	/// </summary>
	public void Bacanje(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			switch(r_b_oruzja)
			{
			case 1: //akside
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 200:
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 6: //akside zmajaz
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 201: //akside zmajaz
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 11: //akside zavsehdaw
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 207:
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 29: //boomerang
				Pusti_Zvuk_Bacanja_iz_Poola(1);
				break;
			case 208:
				Pusti_Zvuk_Bacanja_iz_Poola(1);
				break;
			case 31: //flamer
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 213:
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 32: //Nevidljivi
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 214:
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 93: //retarded laser
				Pusti_Zvuk_Bacanja_iz_Poola(2);
				break;
			case 226:
				Pusti_Zvuk_Bacanja_iz_Poola(2);
				break;
		/////////////////Baca se dinamit
			case 89://Dynamite
				// Dynamite layers two pools at once, 4 and 9, each chosen independently.
				Pusti_Zvuk_Bacanja_iz_Poola(4);
				Pusti_Zvuk_Bacanja_iz_Poola(9);
				break;
			case 225:
				Pusti_Zvuk_Bacanja_iz_Poola(4);
				Pusti_Zvuk_Bacanja_iz_Poola(9);
				break;
			case 88: //Oganj u sebi
				Pusti_Zvuk_Bacanja_iz_Poola(5);
				break;
			case 224:
				Pusti_Zvuk_Bacanja_iz_Poola(3);
				break;
			case 90:
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 220: //Nut
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 36: //laser
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 215:
				Pusti_Zvuk_Bacanja_iz_Poola(0);
				break;
			case 96: //airstrike rc
				Pusti_Zvuk_Bacanja_iz_Poola(6);
				break;
			case 227:
				Pusti_Zvuk_Bacanja_iz_Poola(6);
				break;
			case 104: //Dynamite RC
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 194:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 99: //Fragmentation RC
				Pusti_Zvuk_Bacanja_iz_Poola(8);
				break;
			case 185:
				Pusti_Zvuk_Bacanja_iz_Poola(8);
				break;
			case 72: //Tuch GL
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 163:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 73: //Tuch Airstrike
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 164:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 71: //Tuch Firework
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 166:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 75: //Tuch Minirocket
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 179:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 70: //Tuch Firegun
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 180:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 84: //Tuch Pyro fryer
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 172:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 86: //Tuch Ion Cannon
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 173:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
				
			case 113: //Black dynamite rc
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;
			case 195:
				Pusti_Zvuk_Bacanja_iz_Poola(7);
				break;

			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pooled selection over zvuci_bacanja_parent; a busy pool restarts its child 0.
	/// </summary>
	public void Pusti_Zvuk_Bacanja_iz_Poola(int r_b_poola)
	{
		int r_b_deteta = 0;
		for(; r_b_deteta < zvuci_bacanja_parent.GetChild(r_b_poola).childCount; r_b_deteta++)
		{
			if(!zvuci_bacanja_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.isPlaying)
			{
				break;
			}
		}
		if(r_b_deteta == zvuci_bacanja_parent.GetChild(r_b_poola).childCount)
		{
			r_b_deteta = 0;
		}
		zvuci_bacanja_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.Play();
	}

	/// <summary>
	/// Hit or stab sound by weapon id. Most melee ids share pool 0, and the remaining ids map to
	/// pools 1 to 10.
	/// </summary>
	public void Ubod(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			switch(r_b_oruzja)
			{
			case 1: //akside
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 200:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 6: //akside zmajaz
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 201: //akside zmajaz
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 29: //boomerang
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 208:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 31: //flamer
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 213:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 32: //invisigun
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 214:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 10: //driller
				Pusti_Zvuk_Uboda_iz_Poola(1);
				break;
			case 216:
				Pusti_Zvuk_Uboda_iz_Poola(1);
				break;
			case 34: //fire ring
				Pusti_Zvuk_Uboda_iz_Poola(2);
				break;
			case 236:
				Pusti_Zvuk_Uboda_iz_Poola(2);
				break;
			case 109: //clover
				Pusti_Zvuk_Uboda_iz_Poola(2);
				break;
			case 192:
				Pusti_Zvuk_Uboda_iz_Poola(2);
				break;
			case 90: //Nut ball
				Pusti_Zvuk_Uboda_iz_Poola(3);
				break;
			case 220:
				Pusti_Zvuk_Uboda_iz_Poola(3);
				break;
			case 122: //BEldagon
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 203: //BEldagon
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 124: //Crude sword
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 123: //Golden Crude sword
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 204:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 125: //Magija sword
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 210:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 127: //nebesa
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 212:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 27: //diktator sword
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 209:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 13: //Knife
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 205:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
			case 202:
				Pusti_Zvuk_Uboda_iz_Poola(0);
				break;
		////////////////////Ubadaju se stvari
			case 36: //Laser sword
				Pusti_Zvuk_Uboda_iz_Poola(4);
				break;
			case 215:
				Pusti_Zvuk_Uboda_iz_Poola(4);
				break;
			case 91:
				Pusti_Zvuk_Uboda_iz_Poola(4);
				break;
			case 228:
				Pusti_Zvuk_Uboda_iz_Poola(4);
				break;
			case 96: //Citaj propovijesti
				Pusti_Zvuk_Uboda_iz_Poola(5);
				break;
			case 227:
				Pusti_Zvuk_Uboda_iz_Poola(5);
				break;
			case 94://Sam Slavni
				Pusti_Zvuk_Uboda_iz_Poola(9);
				break;
			case 223:
				Pusti_Zvuk_Uboda_iz_Poola(9);
				break;
			case 108: //Blood dildo
				Pusti_Zvuk_Uboda_iz_Poola(6);
				break;
			case 222:
				Pusti_Zvuk_Uboda_iz_Poola(6);
				break;
			case 112: //ArmaLump
				Pusti_Zvuk_Uboda_iz_Poola(7);
				break;
			case 219:
				Pusti_Zvuk_Uboda_iz_Poola(7);
				break;
			case 110: //giant broom
				Pusti_Zvuk_Uboda_iz_Poola(8);
				break;
			case 221:
				Pusti_Zvuk_Uboda_iz_Poola(8);
				break;
			case 100://SAm Slavni - Plugin desert eagle
				Pusti_Zvuk_Uboda_iz_Poola(9);
				break;
			case 187:
				Pusti_Zvuk_Uboda_iz_Poola(9);
				break;
			case 11://SAm Slavni - Akside
				Pusti_Zvuk_Uboda_iz_Poola(10);
				break;
			case 207:
				Pusti_Zvuk_Uboda_iz_Poola(10);
				break;


			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pooled selection over zvuci_ubadanja_parent. Eksplozija also calls it for ids 85, 92
	/// and 232.
	/// </summary>
	public void Pusti_Zvuk_Uboda_iz_Poola(int r_b_poola)
	{
		int r_b_deteta = 0;
		for(; r_b_deteta < zvuci_ubadanja_parent.GetChild(r_b_poola).childCount; r_b_deteta++)
		{
			if(!zvuci_ubadanja_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.isPlaying)
			{
				break;
			}
		}
		if(r_b_deteta == zvuci_ubadanja_parent.GetChild(r_b_poola).childCount)
		{
			r_b_deteta = 0;
		}
		zvuci_ubadanja_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.Play();
	}

	/// <summary>
	/// Bounce sound by weapon id; only the fire ring and clover ids (34, 236, 109, 192) make one,
	/// all from pool 0.
	/// </summary>
	public void Skok(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			switch(r_b_oruzja)
			{
			/////////////////Skace se vatrali, lopta i klover - 5 aug
			case 34: //fire ring
				Pusti_Zvuk_Skoka_iz_Poola(0);
				break;
				case 236:
				Pusti_Zvuk_Skoka_iz_Poola(0);
				break;
			case 109: //clover
				Pusti_Zvuk_Skoka_iz_Poola(0);
				break;
				case 192:
				Pusti_Zvuk_Skoka_iz_Poola(0);
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Same pooled selection over zvuci_skokova_parent.
	/// </summary>
	public void Pusti_Zvuk_Skoka_iz_Poola(int r_b_poola)
	{
		int r_b_deteta = 0;
		for(; r_b_deteta < zvuci_skokova_parent.GetChild(r_b_poola).childCount; r_b_deteta++)
		{
			if(!zvuci_skokova_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.isPlaying)
			{
				break;
			}
		}
		if(r_b_deteta == zvuci_skokova_parent.GetChild(r_b_poola).childCount)
		{
			r_b_deteta = 0;
		}
		zvuci_skokova_parent.GetChild(r_b_poola).GetChild(r_b_deteta).audio.Play();
	}

	public void Zaledi()
	{
		if(EkranSettings.zvuk)
		{
			zvuk_zaledjivanja.Play();
		}
	}
	
	public void Kukavica()
	{
		if(EkranSettings.zvuk)
		{
			bokserska_rukavica_kukavica.Play();
		}
	}
	
	/// <summary>
	/// r_b_oruzja is not read; every call plays the same clip.
	/// </summary>
	public void Armadilo(int r_b_oruzja)
	{
		if(EkranSettings.zvuk)
		{
			zvuk_armadilo.Play();
		}
	}

	public void Fanfare()
	{
		if(EkranSettings.zvuk)
		{
			fanfare_zvuk.Play();
		}
	}

	/// <summary>
	/// Skips the call while the clip is still playing, so repeated calls neither restart nor stack
	/// it.
	/// </summary>
	public void Pingvin()
	{
		if(EkranSettings.zvuk)
		{
			if(!zvuk_pingvin.isPlaying)
			{
				zvuk_pingvin.Play();
			}
		}
	}

	/// <summary>
	/// Picks the pool child through the shuffled index order. The order is built on the first call
	/// even when sound is off, and its length is fixed to the child count at that moment.
	/// </summary>
	public void PustiPrdez()
	{
		if(!inicijalizovan_niz_za_prdeze)
		{
			inicijalizovan_niz_za_prdeze = true;
			niz_indekasa_dece = new int[parent_poola_zvukova_prdeza.childCount];
			for(int i = 0; i < niz_indekasa_dece.Length; i++)
			{
				niz_indekasa_dece[i] = i;
			}
			//Ovde imamo ceo niz sa redosledom 0 1 2 3 4 5 6 7 8 9 10 11... n
			niz_indekasa_dece = reshuffle(niz_indekasa_dece);
		}

		if(EkranSettings.zvuk)
		{
			int pokusaji = 0;
			// Skips busy children for at most childCount tries. If all are busy, the source it
			// ends on is restarted. For example, with order [2,0,3,1], cursor 0 and child 2 busy,
			// child 0 plays if it is idle.
			while(pokusaji < parent_poola_zvukova_prdeza.childCount && parent_poola_zvukova_prdeza.GetChild(niz_indekasa_dece[indeks_prdez]).audio.isPlaying)
			{
				pokusaji++;
				indeks_prdez++;
				// Whenever the cursor wraps to 0, the order is reshuffled, so each full pass runs
				// through the children in a new order.
				if(indeks_prdez == parent_poola_zvukova_prdeza.childCount)
				{
					indeks_prdez = 0;
					niz_indekasa_dece = reshuffle(niz_indekasa_dece);
				}
			}
			parent_poola_zvukova_prdeza.GetChild(niz_indekasa_dece[indeks_prdez]).audio.Play();
			// Advancing after the play means the next call starts with a different child, even if
			// this one finishes quickly.
			indeks_prdez++;
			if(indeks_prdez == parent_poola_zvukova_prdeza.childCount)
			{
				indeks_prdez = 0;
				niz_indekasa_dece = reshuffle(niz_indekasa_dece);
			}
		}
	}

	/// <summary>
	/// For [3, 1] and the name "a", this logs "a je :  | 3 | 1 | ".
	/// </summary>
	void StampajNizIntegera(int[] niz_integera, string ime_niza)
	{
		string s1 = string.Empty;
		for(int i = 0; i < niz_integera.Length; i++)
		{
			s1 += " | " + niz_integera[i];
		}
		s1 += " | ";
		Debug.Log(ime_niza + " je : " + s1);
	}

	/// <summary>
	/// In-place Fisher–Yates shuffle. The int Random.Range excludes its maximum, so rnd lies in i
	/// to Length−1 and an element may stay where it is. The same array is returned, so callers that
	/// keep a reference see it reordered.
	/// </summary>
	int[] reshuffle(int[] niz)
	{
		for(int i = 0; i < niz.Length; i++)
		{
			int x = niz[i];
			int rnd = Random.Range(i, niz.Length);
			niz[i] = niz[rnd];
			niz[rnd] = x;
		}
		return niz;
	}
}
