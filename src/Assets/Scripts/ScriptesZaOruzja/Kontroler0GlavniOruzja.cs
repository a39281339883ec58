/*
 * Keeps one weapon index, saves it to PlayerPrefs under "selektovanoOR", and makes only the
 * matching child of OruzjaGlavniHolder active. Start restores the saved index only when the key
 * already exists. Otherwise the children keep their scene state.
 */
using System;
using UnityEngine;

public class Kontroler0GlavniOruzja : MonoBehaviour {

	public int selektovanooruzje;
	public Transform OruzjaGlavniHolder;

	public Damage_Mapa_Oruzja[] oruzja = new Damage_Mapa_Oruzja[237];
	
	[Serializable]
	public class Damage_Mapa_Oruzja
	{
		public int redni_broj_oruzja = 0;
        public string ime_oruzja = string.Empty;
        public int kolicina_damage_a = 3;
        public bool upgrade_ovano = false;
        public bool random_kolicina_novcica = false;
        public int kolicina_novcica_1 = 1;
        public int kolicina_novcica_2 = 2;
	}

  void Start()
  {
      if (PlayerPrefs.HasKey("selektovanoOR"))
      {
        // The default of 0 is never used here, because HasKey has already confirmed the key.
        selektovanooruzje = PlayerPrefs.GetInt("selektovanoOR", 0);
        PromeniOruzjeParam(selektovanooruzje);
      }


  }

	void Update() 
  {
  }


  ///SetujOruzje
	private void PromeniOruzje(bool napocetku, bool pozitivnansmer)
  {
 
	}

  ///Pozovi spolja za promenu oruzja:
  public void PromeniOruzjeParam(int indeks)
  {
    
		selektovanooruzje = indeks;
    PlayerPrefs.SetInt( "selektovanoOR", selektovanooruzje);

		
		AktivirajStaTreba();
  }
  

/// <summary>
/// Child order in the holder must match the weapon indices. An index outside 0..childCount-1
/// deactivates every child.
/// </summary>
private void AktivirajStaTreba()
{
    for (int a = 0; a < OruzjaGlavniHolder.childCount; a++)
    {
        if (a == selektovanooruzje)
        {
            OruzjaGlavniHolder.GetChild(a).gameObject.SetActive(true);
        }
        else
        {
            OruzjaGlavniHolder.GetChild(a).gameObject.SetActive(false);
        }
    }
}


} //class
