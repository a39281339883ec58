/*
 * Keeps the player's coin and diamond balances, purchase flags and daily-bonus streak in
 * PlayerPrefs, and acts as one shared entry point between game objects and Game.WinGame. Outgoing
 * requests (rating, ads, video, social actions, language) are forwarded to Game.WinGame unchanged.
 * Incoming callbacks take a string they ignore; they credit currency, set flags and ask the shop,
 * interface and health controller to refresh through SendMessage. On pause it stores the time and
 * may schedule notifications. On resume, once the tutorial is over, it either requests an ad or
 * heals for the time away, then cancels notifications and re-checks video and the daily bonus.
 */
using UnityEngine;
using System.Collections;
using System;

public class Komunikacija : MonoBehaviour {



    public bool double_coins = false;
    public bool quadruple_coins = false;

    public bool ima_video = false;
    /// <summary>
    /// Shared instance set by the first Awake; any later copy destroys its own GameObject.
    /// </summary>
    public static Komunikacija Sistem;

    /// <summary>
    /// Written only by the Ima_Net_za_rate and Nema_Net_za_rate callbacks.
    /// </summary>
    public bool is_online_za_rate_dijalog = false;

    public GameObject Daily_Bonus_GO;

    int br_paljenja = 1;
    bool start_bool = true;

    /// <summary>
    /// Seconds of pause per healing step; with 4, a 120-second pause sends 30 to the health
    /// controller.
    /// </summary>
    [HideInInspector] public int korak_za_ozdravljenje = 4;

    public int dijamanti_za_tweet = 100;
    public int dijamanti_za_lajk = 100;
    public int dijamanti_za_free_video = 100;
    public int dijamanti_za_rusko_govno = 100;
    public int novcici_za_free_video = 700;

    public bool video_coins = true;

    public int int_mountain_coins = 220000;
    public int int_stash_coins = 7000;
    public int int_heap_coins = 45000;
    public int int_hoard_coins = 100000;
    public int int_bank_coins = 700000;

    public int int_chest_diamonds = 32000;
    public int int_pile_diamonds = 1000;
    public int int_bag_diamonds = 6000;
    public int int_cup_diamonds = 14000;
    public int int_vault_diamonds = 100000;

    /// <summary>
    /// Kupi_Hearts_of_Life trades 35 diamonds for 5 revives using these two values.
    /// </summary>
    int koliko_se_srca_dobija = 5;
    int koliko_kostaju_srca_u_dijamantima = 35;
    public GameObject Cloud_Save_Dijalog_Glavna_Scena;
    public GameObject In_App_Fuel_Delegat;
    bool test_cloud_save = false;

    public GameObject Interfejs_;
    public GameObject Settings_Dijalog;
    public GameObject  Shop_Interfejs;
    public GameObject Kontroler_Health;
    public GameObject KontrolerZvuka;
    public GameObject Obj_Za_Windows_text_refresh_na_resume;
    public GameObject Kolajder_Za_Chartboost;
    public GameObject Podesavanja;



    public void Kupi_novcice (int rb_koliko) {

    }


    public void Kupi_dijamante (int rb_koliko) {

    }



    void Awake () {

        if (Sistem == null) {

            Sistem = this;
        }
        else if (Sistem != this) {

            // Destroy takes effect at the end of the frame, so the flag loading below still runs
            // on the duplicate.
            Destroy (this.gameObject);
        }

        // A missing key is created as 0. A stored value other than 1 leaves the field at its
        // Inspector value.
        if (!PlayerPrefs.HasKey ("quadruple_coins")) {
    
            PlayerPrefs.SetInt ("quadruple_coins", 0);
            quadruple_coins = false;

        } else if (PlayerPrefs.GetInt ("quadruple_coins") == 1)
            quadruple_coins = true;


        if (!PlayerPrefs.HasKey ("double_coins")) {
    
            PlayerPrefs.SetInt ("double_coins", 0);
            double_coins = false;

        } else if (PlayerPrefs.GetInt ("double_coins") == 1)
            double_coins = true;

        // Stamps the resume time at startup as well as in Resume.
        PlayerPrefs.SetString ("vreme_resume_a", System.DateTime.Now.ToString ());

    }
    void Start() {

        // The checks run half a second after Start and only if the tutorial has ended; otherwise
        // they wait for the next Resume.
        StartCoroutine ("Proveri_Video_I_Daily_Bonus");

    }


    IEnumerator Proveri_Video_I_Daily_Bonus () {

        yield return new WaitForSeconds (0.5f);

        if (Tutorial.kraj_tutoriala) {

            Proveri_Net_Za_Daily_Bonus ();
            Proveri_Video ();

       }

    }


    void OnApplicationPause(bool pauseStatus){

        if (pauseStatus) {

            Pauza();

        } else {
            
            Resume();
        }
    }


    void Pauza () {

        if (Tutorial.kraj_tutoriala) {

            // GetInt returns 0 for a missing key, so no notifications are scheduled until "notif"
            // is set to 1.
            if (PlayerPrefs.GetInt ("notif") == 1)
            {
                Notifikacije.notif.Zakazi_notifikacije ();

            }

            // Saved as a local-time string and read back with Convert.ToDateTime, so saving and
            // parsing both use the current culture's format.
            PlayerPrefs.SetString("vreme_pauziranja", System.DateTime.Now.ToString());
            
        }


    }

    public void Proveri_Net_za_Rate () {

        Game.WinGame.Proveri_Net_za_Rate();

    }



    void Ima_Net_za_rate (String s){

        is_online_za_rate_dijalog = true;
    }


    void Nema_Net_za_rate(String s){

        is_online_za_rate_dijalog = false;
    }


    void Resume () {

        if (Tutorial.kraj_tutoriala) {

            if (PlayerPrefs.HasKey ("vreme_pauziranja")) {

                System.DateTime vreme_pauziranja = System.Convert.ToDateTime (PlayerPrefs.GetString ("vreme_pauziranja"));
                TimeSpan razlika = DateTime.Now.Subtract (vreme_pauziranja);

                // Pauses longer than 10 minutes show ad slot 2 and give no healing. Shorter ones
                // heal: for 9 minutes, 540 / 4 = 135 is sent.
                if (vreme_pauziranja < DateTime.Now.AddMinutes (-10)) {
                
                    Reklame (2);

                } else {

                    // The int cast truncates, so a 7-second pause with step 4 gives 1.
                    int ms = (int)((razlika).TotalSeconds / korak_za_ozdravljenje);

                    Kontroler_Health.SendMessage ("Ozdravljenje_Iz_Pauze", ms);

                }


            }

            PlayerPrefs.SetString ("vreme_resume_a", System.DateTime.Now.ToString ());
         
            // Both branches cancel every scheduled notification; only the first resume also clears
            // start_bool.
            if (!start_bool)
            {
                Notifikacije.notif.Otkazi_sve_notifikacije();
            }
            else
            {
                start_bool = false;
                Notifikacije.notif.Otkazi_sve_notifikacije();
            }

            Proveri_Video();
            Proveri_Net_Za_Daily_Bonus();

        }

        // Runs on every resume, even before the tutorial ends.
        Refresh_tekstova_iz_Resume_a();

    }


    public void Proveri_Net_Za_Daily_Bonus () {

        Game.WinGame.Proveri_Net_Za_Daily_Bonus();

    }


    /// <summary>
    /// The stored date is midnight of the day the bonus was last given. Between 24 and 48 hours
    /// later the streak rises by 1, up to 5. Later than that, it resets to 1. The first call only
    /// stores the date. For example, with Monday stored, Tuesday 10:00 is 34 hours and continues
    /// the streak, while Wednesday 01:00 is 49 hours and resets it.
    /// </summary>
    void Proveri_Daily_Bonus (String s) {
    
        if (!PlayerPrefs.HasKey ("datum_daily_bonus")) {

            PlayerPrefs.SetString ("datum_daily_bonus", DateTime.Now.Date.ToString ());

        } else {

            System.DateTime datum = System.Convert.ToDateTime (PlayerPrefs.GetString ("datum_daily_bonus"));
   

            if (datum.AddHours (24) < DateTime.Now && datum.AddHours (48) > DateTime.Now) {

                datum = DateTime.Now.Date;

                PlayerPrefs.SetString ("datum_daily_bonus", datum.ToString ());

                // A missing streak reads as 1, so the first continued day stores 2.
                int br_dana = PlayerPrefs.GetInt ("dana_za_redom_daily_bonus", 1);
                br_dana += 1;

                if (br_dana > 5)
                    br_dana = 5;

                PlayerPrefs.SetInt ("dana_za_redom_daily_bonus", br_dana);

                Daily_Bonus_GO.SetActive (true);



            } else if (datum.AddHours (48) < DateTime.Now) {

                datum = DateTime.Now.Date;
                PlayerPrefs.SetString ("datum_daily_bonus", datum.ToString ());
                PlayerPrefs.SetInt ("dana_za_redom_daily_bonus", 1);

                Daily_Bonus_GO.SetActive (true);

            }


        }
    }

    /// <summary>
    /// Shows the cloud-save dialog when the local br_xp is below the loaded cloud_xp, or whenever
    /// test_cloud_save is set.
    /// </summary>
    void Proveri_Cloud_Save () {
    
        GameControl.control.Load ();

        if (PlayerPrefs.GetInt ("br_xp", 0) < GameControl.control.cloud_xp) {
    
            Aktiviraj_Cloud_Save_Dijalog ();

        } else if (test_cloud_save) {

            Aktiviraj_Cloud_Save_Dijalog ();

        }

            

    }



    void Aktiviraj_Cloud_Save_Dijalog () {

        // Scene index 0 never gets the dialog.
        if(Application.loadedLevel == 0) {}

        else {

            Cloud_Save_Dijalog_Glavna_Scena.SetActive (true);

        }            

    }


    public  void Rate () {

        Game.WinGame.Rate();

    }




    public void SelektovanJezik()
    {

        // Always passes "Engleski", whatever is selected.
        Game.WinGame.SelektovanJezik("Engleski");

    }


    public void Reklame(int mesto_za_reklamu)
    {

        Game.WinGame.Reklame(mesto_za_reklamu);

    }


    public void MoreApps()
    {

        Game.WinGame.MoreApps();


    }


    public void Video_Reklame () {

        Game.WinGame.Video_Reklame ();

    }



    public void RestorePurchase()
    {
  
    }



    public void Kupi_Vault_of_Diamonds () {

    }

    public void Kupi_Chest_of_Diamonds () {

    }

    public void Kupi_Cup_of_Diamonds () { 

    }

    public void Kupi_Bag_of_Diamonds () {

    }

    public void Kupi_Pile_of_Diamonds () {

    }

    public void Kupi_Bank_of_Coins () {

    }

    public void Kupi_Mountain_of_Coins () {

    }

    public void Kupi_Hoard_of_Coins () {

    }

    public void Kupi_Heap_of_Coins () {

    }

    public void Kupi_Stash_of_Coins () {

    }

    public void Kupi_Quadruple_Coins()
    {

    }

    public void Kupi_Double_Coins()
    {

    }



    public void Proveri_Video () {

        Game.WinGame.Proveri_Video();

    }


    public void Lajkuj () {

        Game.WinGame.Lajkuj();

    }

    public void Lajkuj_2()
    {

        Game.WinGame.Lajkuj_2 ();

    }

    public void Tvitni()
    {
        Game.WinGame.Tvitni();

    }


    public void Tvitni_Zaprati()
    {
        Game.WinGame.Tvitni_Zaprati();

    }

    public void Rusko_Govno () {

        Game.WinGame.Rusko_Govno();

    }



    public void Flurry_Event (String poruka) {

        Game.WinGame.Flurry_Event (poruka);

    }


    /// <summary>
    /// Expects at least seven '|'-separated fields: the currency, the double-coins price, then five
    /// pack prices. With fewer fields the indexing throws before anything is stored. Extra fields
    /// are ignored.
    /// </summary>
    public void Hvata_Cene_Sa_Stora(String sss) {

        String[] splitovi = sss.Split(new Char[] { '|'});

        String valuta = splitovi [0];
        String double_coins_cena = splitovi [1];
        String pack_1_cena = splitovi [2];
        String pack_2_cena = splitovi [3];
        String pack_3_cena = splitovi [4];
        String pack_4_cena = splitovi [5];
        String pack_5_cena = splitovi [6];

        PlayerPrefs.SetString ("store_valuta", valuta);
        PlayerPrefs.SetString ("store_cena_double", double_coins_cena);
        PlayerPrefs.SetString ("store_cena_1", pack_1_cena);
        PlayerPrefs.SetString ("store_cena_2", pack_2_cena);
        PlayerPrefs.SetString ("store_cena_3", pack_3_cena);
        PlayerPrefs.SetString ("store_cena_4", pack_4_cena);
        PlayerPrefs.SetString ("store_cena_5", pack_5_cena);

        // Set only after all seven values have been stored.
        PlayerPrefs.SetInt ("uhvacene_cene", 1);

    }


    /// <summary>
    /// Sets the flag first, then credits dijamanti_za_tweet and refreshes the shop; Zapratio gives
    /// the same amount.
    /// </summary>
    public void Tvitovao(string s) {

        PlayerPrefs.SetInt ("tvitovao", 1);

        Dodaj_Dijamante (dijamanti_za_tweet);

        Osvezi_Shop ();
    }


    public void Zapratio(string s) {
      
        PlayerPrefs.SetInt ("zapratio", 1);
     
        Dodaj_Dijamante (dijamanti_za_tweet);

        Osvezi_Shop ();

    }

    /// <summary>
    /// The reward comes five seconds later and only once, guarded by the separate
    /// "zapratio_rusko_govno" key.
    /// </summary>
    public void Zapratio_na_ruskom_govnetu (string s) {
    
        PlayerPrefs.SetInt ("zapratio_rusko_govno_korutina", 1);

        StartCoroutine ("Zapratio_Govno");


    }

    IEnumerator Zapratio_Govno () {

        yield return new WaitForSeconds (5);

        if (PlayerPrefs.GetInt ("zapratio_rusko_govno", 0) == 0) {

            PlayerPrefs.SetInt ("zapratio_rusko_govno", 1);

            Dodaj_Dijamante (dijamanti_za_rusko_govno);

            Osvezi_Shop ();

        }

    }


    public void Lajkovao(string s) {
     
        Shop_Interfejs.SendMessage ("Lajkovao", SendMessageOptions.DontRequireReceiver);


    }

    public void Lajkovao_2(string s) {

        Shop_Interfejs.SendMessage ("Lajkovao_2", SendMessageOptions.DontRequireReceiver);

    }


    /// <summary>
    /// Shows the free-coins button and refreshes the shop so it reflects the available video.
    /// </summary>
    public void ImaVideo (String s) {
        
            ima_video = true;

            Interfejs_.SendMessage ("Prikazi_Dugme_Free_Coins");

            Osvezi_Shop ();
        
    }


	public void NemaVideo(String s) {
      
            ima_video = false;

            // When all five social rewards have been claimed, the button is greyed out instead of
            // hidden.
            if (PlayerPrefs.GetInt ("lajkovao", 0) == 1 && PlayerPrefs.GetInt ("tvitovao", 0) == 1 &&  PlayerPrefs.GetInt ("lajkovao_2", 0) == 1 && PlayerPrefs.GetInt ("zapratio", 0) == 1 && PlayerPrefs.GetInt ("zapratio_rusko_govno", 0) == 1) {
            
            Interfejs_.SendMessage ("Posivi_Dugme_Free_U_Interfejsu");

            } else {

            Interfejs_.SendMessage ("Skloni_Dugme_Free_Coins");

            }

            Osvezi_Shop ();

    }


    /// <summary>
    /// video_coins picks the reward: 700 coins or 100 diamonds with the default values.
    /// Proveri_Video then checks for another video.
    /// </summary>
    public void Odgledan_Video (String s) {
    
        if (video_coins) {

            Dodaj_Novcice (novcici_za_free_video);

        } else {

            Dodaj_Dijamante (dijamanti_za_free_video);

        }

        Proveri_Video ();

    }

    public void Greska_Video (String s) {
    
        Proveri_Video ();
    }


    /// <summary>
    /// Most packs call Velika_Kupovina before crediting; Pile of Diamonds and Stash of Coins skip
    /// it.
    /// </summary>
    public void Kupljen_Vault_of_Diamonds (String s) {

		                     Velika_Kupovina ();

        Dodaj_Dijamante (int_vault_diamonds);

    }


    public void Kupljen_Chest_of_Diamonds (String s) {

		                     Velika_Kupovina ();

        Dodaj_Dijamante (int_chest_diamonds);

    }

    public void Kupljen_Cup_of_Diamonds (String s) {

		Velika_Kupovina ();

        Dodaj_Dijamante (int_cup_diamonds);

    }


    public void Kupljen_Bag_of_Diamonds (String s) {

        Velika_Kupovina ();

        Dodaj_Dijamante (int_bag_diamonds);

    }

    public void Kupljen_Pile_of_Diamonds (String s) {

        Dodaj_Dijamante (int_pile_diamonds);

    }

    public void Kupljen_Bank_of_Coins (String s) {

        Velika_Kupovina ();

        Dodaj_Novcice (int_bank_coins);

    }


    public void Kupljen_Mountain_of_Coins  (String s){

        Velika_Kupovina ();

        Dodaj_Novcice (int_mountain_coins);

    }


    public void Kupljen_Hoard_of_Coins  (String s){

        Velika_Kupovina ();

        Dodaj_Novcice (int_hoard_coins);

    }

    public void Kupljen_Heap_of_Coins (String s) {

        Velika_Kupovina ();

        Dodaj_Novcice (int_heap_coins);

    }

    public void Kupljen_Stash_of_Coins (String s){

        Dodaj_Novcice (int_stash_coins);

    }



    /// <summary>
    /// Only sets the flag, with no Velika_Kupovina or shop refresh, unlike Kupljen_Double_Coins.
    /// </summary>
    public void Kupljen_Quadruple_Coins (String s){

        quadruple_coins = true;

        PlayerPrefs.SetInt ("quadruple_coins", 1);

    }

    public void Kupljen_Double_Coins (String s){

        double_coins = true;

        PlayerPrefs.SetInt ("double_coins", 1);

        Velika_Kupovina ();

        Osvezi_Shop ();

          }




    /// <summary>
    /// Reads, adds and writes back the balance, reading a missing key as 0. The health controller
    /// then refreshes its counts, and the shop plays its diamond effect. These sends lack
    /// DontRequireReceiver, so Unity logs an error if the target has no such method.
    /// </summary>
    public void Dodaj_Dijamante (int koliko_dijamanata) {

        int br_dijamanata_a = PlayerPrefs.GetInt ("br_dijamanata");

        br_dijamanata_a += koliko_dijamanata;

        PlayerPrefs.SetInt ("br_dijamanata", br_dijamanata_a);

        Osvezi_Stanje_Dijamanata_i_Novcica ();

        Shop_Interfejs.SendMessage ("Efekat_Dijamanti");

    }

    /// <summary>
    /// Works like Dodaj_Dijamante, but for the "br_novcica" balance and the coin effect.
    /// </summary>
    public void Dodaj_Novcice (int koliko_novcica) {

        int br_novcica_a = PlayerPrefs.GetInt ("br_novcica");

        br_novcica_a += koliko_novcica;

        PlayerPrefs.SetInt ("br_novcica", br_novcica_a);

        Osvezi_Stanje_Dijamanata_i_Novcica ();

        Shop_Interfejs.SendMessage ("Efekat_Novcici");


    }


    public void Vrati_Restore (String s) {

    }


    public void Osvezi_Shop () {

        Shop_Interfejs.SendMessage ("Sredi_Shop", SendMessageOptions.DontRequireReceiver);

    }


    public void Osvezi_Stanje_Dijamanata_i_Novcica () {

        Kontroler_Health.SendMessage ("OsveziBrojOzivljavanjaDijamanataNovcica", SendMessageOptions.DontRequireReceiver);

    }


    /// <summary>
    /// With fewer than 35 diamonds nothing happens. With 40 diamonds and no saved revives, the
    /// default of 10 is used: it leaves 5 diamonds and 15 revives.
    /// </summary>
    public void Kupi_Hearts_of_Life () {

        int br_dijamanata_a = PlayerPrefs.GetInt ("br_dijamanata");

        if (br_dijamanata_a >= koliko_kostaju_srca_u_dijamantima) {

            br_dijamanata_a -= koliko_kostaju_srca_u_dijamantima;

            int br_ozivljavanja_a = PlayerPrefs.GetInt ("br_ozivljavanja", 10);
            br_ozivljavanja_a += koliko_se_srca_dobija;

            PlayerPrefs.SetInt ("br_dijamanata", br_dijamanata_a);
            PlayerPrefs.SetInt ("br_ozivljavanja", br_ozivljavanja_a);

            Osvezi_Stanje_Dijamanata_i_Novcica ();

            Shop_Interfejs.SendMessage ("Efekat_Srca");

        }

    }


    /// <summary>
    /// Marks that a large purchase was made, then asks the shop to re-check ads.
    /// </summary>
    public void Velika_Kupovina () {

        PlayerPrefs.SetInt ("velika_kupovina", 1);

        Shop_Interfejs.SendMessage ("Proveri_Ads", SendMessageOptions.DontRequireReceiver);

    }


    public void VratiZvukPosleVidea () {

        // Sound comes back only if the settings flag has it on.
        if (EkranSettings.zvuk) {

            KontrolerZvuka.SendMessage ("Ukljucen");

        }

    }


    public void UgasiZvukVideo () {

        KontrolerZvuka.SendMessage ("Iskljucen");

    }


    void Refresh_tekstova_iz_Resume_a () {

        // The text refresh is skipped when no object is assigned or the object is inactive.
        if (Obj_Za_Windows_text_refresh_na_resume != null && Obj_Za_Windows_text_refresh_na_resume.activeInHierarchy) {

            Obj_Za_Windows_text_refresh_na_resume.SendMessage ("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver);

        }

    }


    /// <summary>
    /// The collider stays active while the ad is shown, and the back click is blocked until
    /// Sklonjen_Chartboost.
    /// </summary>
    public void Prikazan_Chartboost (String s) {

        Kolajder_Za_Chartboost.SetActive (true);

        Podesavanja.SendMessage ("Zabrani_klik_na_back", SendMessageOptions.DontRequireReceiver);

    }


    public void Sklonjen_Chartboost (String s) {

        Kolajder_Za_Chartboost.SetActive (false);

        Podesavanja.SendMessage ("Dozvoli_klik_na_back", SendMessageOptions.DontRequireReceiver);

    }


    public void Skloni_Reklamu () {

        // Forwards only while the collider is active, that is, between the shown and removed
        // callbacks.
        if (Kolajder_Za_Chartboost.activeInHierarchy) {

            Game.WinGame.Skloni_Reklamu ();

        }

    }

}
