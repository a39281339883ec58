/*
 * Reports a hit to Objekat_Kome_se_Prijavljuje_Udarac by sending Udarac_u_lika with koeficijent
 * when this object collides with something tagged "lutka". It then ignores further hits for 0.1
 * seconds, until Kor sets _damage back. If partikli_na_udarac is set, the first contact point is
 * passed to one of two particle pools.
 */
using UnityEngine;
using System.Collections;

public class DetektujUdaracNaLikaIJavi2 : MonoBehaviour {

///Inspector

  public GameObject Objekat_Kome_se_Prijavljuje_Udarac;
  
  public bool partikli_na_udarac = false;
  public PoolBoy  BazenPartikli_Levo;
  public PoolBoy BazenPartikli_Desno;

  ///Parametri
  public float koeficijent = 1f;

  private bool _damage = true;

  void OnEnable()
  {
    _damage = true;
  }


  void OnCollisionEnter(Collision o) 
  {
       		 if (_damage && o.gameObject.CompareTag("lutka")) 
             {
         			_damage = false;
         			StopCoroutine("Kor");
         			StartCoroutine("Kor");

           Objekat_Kome_se_Prijavljuje_Udarac.SendMessage("Udarac_u_lika", koeficijent);

           if (partikli_na_udarac)
           {
               ContactPoint kp = o.contacts[0];
               // A positive difference means this object lies right of the struck body, so the
               // left pool is used; for example x 5 against 3 gives 2 and picks
               // BazenPartikli_Levo, while an equal x picks the right pool.
               if (transform.position.x - o.transform.position.x > 0f)
               {
                 BazenPartikli_Levo.Aktiviraj(kp.point);
               }
               else
               {
                 BazenPartikli_Desno.Aktiviraj(kp.point);
               }
           }
       		}
    }

  IEnumerator Kor() {
    yield return new WaitForSeconds(0.1f);
    _damage = true;
  }
}
