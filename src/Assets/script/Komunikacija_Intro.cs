/*
 * Unity component that counts app launches in PlayerPrefs, cancels pending notifications on start
 * and on resume while saving the resume time, and schedules notifications on pause only when they
 * are enabled, more than two launches have happened and the tutorial has finished. It also splits
 * a pipe-separated store price string into PlayerPrefs keys.
 */
using UnityEngine;

public class Komunikacija_Intro : MonoBehaviour
{

    bool test_cloud_save = false;

    int br_paljenja = 1;

    public GameObject Cloud_Save_Dijalog_Intro;



    void OnApplicationPause(bool pauseStatus)
    {

        if (pauseStatus)
        {

            Pauza();

        }
        else
        {
            Resume();
        }
    }

    void Start()
    {

        // The default of 0 makes the first launch store 1, replacing the field's initial value.
        br_paljenja  = PlayerPrefs.GetInt ("br_paljenja", 0);
        br_paljenja += 1;
        PlayerPrefs.SetInt ("br_paljenja", br_paljenja);

        Resume ();

         

    }

    void Pauza()
    {

        // A missing "notif" key reads as 0, so scheduling stays off until it is set to 1; the
        // count check holds from the third launch onward.
        if (PlayerPrefs.GetInt("notif") == 1 && br_paljenja > 2 && Tutorial.kraj_tutoriala)
        {
            Notifikacije.notif.Zakazi_notifikacije();

        }

    }

    void Resume()
    {

        Notifikacije.notif.Otkazi_sve_notifikacije();

        PlayerPrefs.SetString ("vreme_resume_a", System.DateTime.Now.ToString ());


    }



    void Proveri_Cloud_Save()
    {

        GameControl.control.Load();

        // Load must run first so cloud_xp is current before comparing it with the local XP.
        if (PlayerPrefs.GetInt("br_xp", 0) < GameControl.control.cloud_xp)
        {

            Aktiviraj_Cloud_Save_Dijalog();

        }

        if (test_cloud_save)
        {

            Aktiviraj_Cloud_Save_Dijalog();

        }


    }



    void Aktiviraj_Cloud_Save_Dijalog()
    {

    }



    public void Reklame()
    {
    }




    public void Hvata_Cene_Sa_Stora(string sss)
    {

        // Needs at least seven fields, the currency and then six prices, e.g.
        // "EUR|0.99|1.99|2.99|4.99|9.99|19.99"; fewer throws IndexOutOfRangeException, and extra
        // fields are ignored.
        string[] splitovi = sss.Split(new char[] { '|' });

        string valuta = splitovi[0];
        string double_coins_cena = splitovi[1];
        string pack_1_cena = splitovi[2];
        string pack_2_cena = splitovi[3];
        string pack_3_cena = splitovi[4];
        string pack_4_cena = splitovi[5];
        string pack_5_cena = splitovi[6];

        PlayerPrefs.SetString("store_valuta", valuta);
        PlayerPrefs.SetString("store_cena_double", double_coins_cena);
        PlayerPrefs.SetString("store_cena_1", pack_1_cena);
        PlayerPrefs.SetString("store_cena_2", pack_2_cena);
        PlayerPrefs.SetString("store_cena_3", pack_3_cena);
        PlayerPrefs.SetString("store_cena_4", pack_4_cena);
        PlayerPrefs.SetString("store_cena_5", pack_5_cena);

        PlayerPrefs.SetInt("uhvacene_cene", 1);

        Debug.Log("setovane cene, cena_double : " + double_coins_cena + " cena_1 : " + pack_1_cena);

    }





}
