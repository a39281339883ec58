/*
 * Reports a hit to Objekat_Kome_se_Prijavljuje_Udarac by sending Udarac_u_lika with koeficijent
 * when this object collides with something tagged "lutka". It can also ask
 * Objekat_kome_se_prijavljuje_zvuk to play a sound. Both paths then stay blocked until Kor runs
 * after vreme_posle_kog_dozvoli_udarac seconds and re-enables them together.
 */
using UnityEngine;
using System.Collections;

public class DetektujUdaracNaLikaIJaviObjektu : MonoBehaviour {

///Inspector

  public GameObject Objekat_Kome_se_Prijavljuje_Udarac;
  public bool zvuk_udarca;
  public GameObject Objekat_kome_se_prijavljuje_zvuk;

  ///Parametri
  public float koeficijent = 1f;

  private bool _damage = true;

  void OnEnable()
  {
    _damage = true;
    zvuk_udarca_local = true;
  }

  bool zvuk_udarca_local = true;
  public int indeks_zvuka_udarca = 1;
  public float vreme_posle_kog_dozvoli_udarac = 0.1f;

  
  void OnCollisionEnter(Collision o) 
  {
       		 if (_damage && o.gameObject.CompareTag("lutka")) 
             {
         			_damage = false;
         			StopCoroutine("Kor");
         			StartCoroutine("Kor");

                   

           Objekat_Kome_se_Prijavljuje_Udarac.SendMessage("Udarac_u_lika", koeficijent);
       		}

          if (zvuk_udarca && zvuk_udarca_local && o.gameObject.CompareTag("lutka")) 
          {
            zvuk_udarca_local = false;

            // Only indices 8, 9 and 6 send a message. Any other value still clears the sound flag
            // but plays nothing.
            if (indeks_zvuka_udarca == 8)
            {
              Objekat_kome_se_prijavljuje_zvuk.SendMessage("Pusti_Zvuk_8");
            }
            else if (indeks_zvuka_udarca == 9)
            {
              Objekat_kome_se_prijavljuje_zvuk.SendMessage("Pusti_Zvuk_9");
            }
            else if (indeks_zvuka_udarca == 6)
            {
              Objekat_kome_se_prijavljuje_zvuk.SendMessage("Pusti_Zvuk_6");
            }
          }
    }

  IEnumerator Kor() {
    yield return new WaitForSeconds(vreme_posle_kog_dozvoli_udarac);
    zvuk_udarca_local = true;
    _damage = true;
  }
}
