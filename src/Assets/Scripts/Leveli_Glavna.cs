/*
 * Converts saved XP into a player level, with levels grouped in bands whose per-level XP cost
 * rises band by band. Start loads XP and builds cumulative band thresholds before the level check
 * reads them; DodajXP adds and saves XP, then reruns the check. Each check updates the level text,
 * progress bar, stored level and the tier sent to Misije, and later level changes that land on a
 * multiple of five grant a reward.
 */
using UnityEngine;

public class Leveli_Glavna : MonoBehaviour {
	
	private int br_xp;
	
	/// <summary>
	/// XP cost of one level in each band, paired by index with broj_nivoa_u_opsezima.
	/// </summary>
	int[] razlike_xp_nivo = new int [] {
	    0, 10, 30, 60, 90, 120, 150, 200, 250, 1000
	};
	
	int[] broj_nivoa_u_opsezima = new int [] {
	    0, 1, 3, 5, 10, 25, 50, 100, 200, 2000000
	};
	
	private bool proveren_nivo_start;
	private int trenutni_nivo;

	
	/// <summary>
	/// Cumulative XP at the end of each band, built in Start: 0, 10, 100, 400, 1300, and so on.
	/// </summary>
	int[] granicni_xp_za_povecanje_razlike;
	
	public TextMesh text_nivo;
	public GameObject Misije;
	public Transform lvl_bar_maska;
				 
    public GameObject KontrolerHealth;
    public GameObject Ekran_Reached_Level;

	void Start () 
	{
		if (!PlayerPrefs.HasKey ("br_xp")) {
			br_xp = 0;
			PlayerPrefs.SetInt("br_xp" , 0);
		}
		else
			br_xp = PlayerPrefs.GetInt ("br_xp");
		
		Napuni_granicni_niz_za_povecavanje();
		
		Proveri_Nivo_Start();
	}
	
	public void DodajXP(int koliko)
	{
		br_xp += koliko;
		
		PlayerPrefs.SetInt("br_xp" , br_xp);
		
		Proveri_Nivo_Start();
	}
	
	private void Proveri_Nivo_Start()
	{
		int xp_unutar_opsega = 0;
		int kom_ranju_pripada_znaci = 0;
		int lvl_u_opsegu = 0;
		int nivo_igraca = 1;
		
		// Adds every level of each completed band; e.g. 150 XP passes bands 0 to 2 (1+0+1+3 =
		// level 5) and stops in band 3, 50 XP past its start of 100.
		for(int i = 0; i < broj_nivoa_u_opsezima.Length; i++)
		{
			if(br_xp < granicni_xp_za_povecanje_razlike[i])
			{
				xp_unutar_opsega = br_xp - granicni_xp_za_povecanje_razlike[i-1];
				kom_ranju_pripada_znaci = i;
				break;
			}
			else
				nivo_igraca += broj_nivoa_u_opsezima[i];
		}
		
		lvl_u_opsegu = xp_unutar_opsega / razlike_xp_nivo[kom_ranju_pripada_znaci];
		
		int ostatak_za_novi_level = xp_unutar_opsega % razlike_xp_nivo[kom_ranju_pripada_znaci];
		
		// Y scale is 1 minus the share of the current level already earned: 50 of 60 XP gives
		// about 0.17.
		float skalaX = 1 - (float)ostatak_za_novi_level / (float)razlike_xp_nivo[kom_ranju_pripada_znaci];
		lvl_bar_maska.transform.localScale = new Vector3(1, skalaX,1);

		nivo_igraca += lvl_u_opsegu;
		
		text_nivo.text = nivo_igraca.ToString();
		
		PlayerPrefs.SetInt("lvl_igraca" , nivo_igraca);
		
		if(nivo_igraca > 69)
			Misije.SendMessage("Level_fja" , 5);
		else if(nivo_igraca > 44)
			Misije.SendMessage("Level_fja" , 4);
		else if(nivo_igraca > 34)
			Misije.SendMessage("Level_fja" , 3);
		else if(nivo_igraca > 19)
			Misije.SendMessage("Level_fja" , 2);
		else if(nivo_igraca > 4)
			Misije.SendMessage("Level_fja" , 1);
		
		// The first check only records the level, so loading a saved game grants no reward.
		if(!proveren_nivo_start)
		{			
			trenutni_nivo = nivo_igraca;
			proveren_nivo_start = true;
		}
		else
		{
			if(trenutni_nivo != nivo_igraca)
			{
				if(nivo_igraca % 5 == 0)
					Casti_z_Dijamanti(nivo_igraca);
				
				trenutni_nivo = nivo_igraca;
			}
		}	
	}
	
	private void Napuni_granicni_niz_za_povecavanje()
	{
		int granicni_xp_predhodni = 0;
		int nizjednostavan = 0;
		
		granicni_xp_za_povecanje_razlike = new int[broj_nivoa_u_opsezima.Length];
		for(int i = 0; i < broj_nivoa_u_opsezima.Length; i++)
		{
			if(i == 0)
			{
				nizjednostavan = broj_nivoa_u_opsezima[i] * razlike_xp_nivo[i];
				granicni_xp_za_povecanje_razlike[i] = nizjednostavan;
			}
			else
			{
				nizjednostavan = broj_nivoa_u_opsezima[i] * razlike_xp_nivo[i];
				granicni_xp_za_povecanje_razlike[i] = nizjednostavan + granicni_xp_predhodni;
			}
			
			granicni_xp_predhodni += nizjednostavan;
		}
	}
	
	private void Casti_z_Dijamanti(int nivo)
	{
		KontrolerHealth.SendMessage("Casti_z_Dijamanti" , nivo);
		PlayerPrefs.SetInt("lvl_igraca" , nivo);
		
		Ekran_Reached_Level.SetActive(true);
	}
	
}
