/*
 * Runs a settings dialog whose buttons are picked by raycasting from the main camera. On each
 * enable it reads the persisted "sound", "camcord", "notif" and "joypad" switches from
 * PlayerPrefs, shows them on their buttons, applies the compact button layout, prepares the
 * language picker and refreshes every text mesh. Update splits each click into a press, which
 * remembers the hit button and plays a bounce, and a release, which runs that button's action only
 * when the release ray hits the same button. Toggle actions flip a PlayerPrefs int, swap the
 * button's two child visuals, update the static flags and ask the sound controller for a click
 * sound. The flag carousel keeps seven wrapping indices into one array that always move together,
 * and it saves the centred one under "zastava".
 */
using UnityEngine;
using System.Collections;

public class EkranSettings : MonoBehaviour {

	/// <summary>
	/// Buttons are found by comparing the raycast's hit transform against these fields. Toggle
	/// buttons also need two children: child 0 is the "off" look and child 1 is the "on" look.
	/// </summary>
	public Transform dugme_back;
	public Transform dugme_zvuk;
    public  Transform dugme_camcord;
    public Transform dugme_notif;
    public Transform dugme_joypad;
    public Transform dugme_restore_purchase;

	/// <summary>
	/// Button hit on mouse down. Mouse up compares against it, so an action fires only when press
	/// and release land on the same button.
	/// </summary>
	Transform temp_transform;

	//klik dugmeta animacije
	bool pustena_animacija_dugmeta=false;
	Transform transform_koji_se_animira;

	/// <summary>
	/// Gets string messages "Ukljucen", "Iskljucen" and "Pusti_Zvuk_Dugme" through SendMessage.
	/// With Unity's default options, a receiver without the matching method produces an error.
	/// </summary>
	public GameObject Kontroler_zvuka;
    public GameObject Kamcord_dugme;

	/// <summary>
	/// Static copies of the sound and camcord switches. OnEnable and the click handlers set them
	/// from PlayerPrefs, so other scripts can read them without a reference to this dialog.
	/// </summary>
	public static bool zvuk=true;
    public static bool kamcord=true;
    
    /// <summary>
    /// Picks the language UI in Inicijalizuj_Jezike. When false the flag carousel is used; when
    /// true the four fixed language buttons with masks are used.
    /// </summary>
    public bool temp_tekstovi_bool=false;

    public Transform temp_dugme_engleski;
    public Transform temp_dugme_ruski;
    public Transform temp_dugme_srpski;
    public Transform temp_dugme_spanski;
    
    public GameObject Interfejs;

    /// <summary>
    /// Carousel flags; the seven index fields below say which element sits in which slot.
    /// Inicijalizuj_Jezike assumes there are at least seven elements, so that every slot gets its
    /// own flag.
    /// </summary>
    public Transform[] zastavice;
    public int prikazana_zastava=5;

    /// <summary>
    /// Slot order from left to right is pom_levo, levo_2, levo_1, prikazana_zastava, desno_1,
    /// desno_2, pom_desno. The defaults 2 to 8 are consecutive around 5, matching that order. In
    /// carousel mode Inicijalizuj_Jezike recomputes them from the saved index.
    /// </summary>
    int zastavica_pom_levo=2;
    int zastavica_levo_2=3;
    int zastavica_levo_1=4;
    
    int zastavica_pom_desno=8;
    int zastavica_desno_2=7;
    int zastavica_desno_1=6;

    public Transform dugme_levo;
    public Transform dugme_desno;

    /// <summary>
    /// Every entry is re-meshed by Refreshuj_Tekstove on each enable.
    /// </summary>
    public EasyFontTextMesh[] tekstovi_svi;
    public GameObject Spisak_Tekstova;
    /// <summary>
    /// The index order follows the click handlers: 0 English, 1 Russian, 2 Serbian, 3 Spanish. The
    /// selected language's mask is turned off and the other three are turned on.
    /// </summary>
    public GameObject[] maske_za_temp_jezike;
    
    public Transform Dugmici_Parent;
    /// <summary>
    /// Dividers between buttons. The full layout positions indices 0 to 3, so at least four are
    /// needed. The first and last are the ones hidden in the compact layout.
    /// </summary>
    public Transform[] crtice;

	/// <summary>
	/// Runs every time the dialog is activated, including after the back button deactivates it. The
	/// same three-way read repeats for each key: a missing key is written as 1 and treated as on, 1
	/// means on, and any other value means off.
	/// </summary>
	void OnEnable () {
        if(!PlayerPrefs.HasKey("sound"))
        {
            //prakticno ovde ulazi
            PlayerPrefs.SetInt("sound",1);
            UkljuciDugme(dugme_zvuk);
            zvuk=true;
            // When the key is missing, the state is reported to the sound controller just as it is
            // for an existing 1.
            Kontroler_zvuka.SendMessage("Ukljucen");
        }
        else if(PlayerPrefs.GetInt("sound")==1)
        {
            UkljuciDugme(dugme_zvuk);
            zvuk=true;
            Kontroler_zvuka.SendMessage("Ukljucen");
        }
        else
        {
            IskljuciDugme(dugme_zvuk);
            zvuk=false;
            Kontroler_zvuka.SendMessage("Iskljucen");
        }

        if(!PlayerPrefs.HasKey("camcord"))
        {
            //prakticno ovde ulazi
            PlayerPrefs.SetInt("camcord",1);
            UkljuciDugme(dugme_camcord);
            kamcord=true;
        }
        else if(PlayerPrefs.GetInt("camcord")==1)
        {
            UkljuciDugme(dugme_camcord);
            kamcord=true;
        }
        else
        {
            IskljuciDugme(dugme_camcord);
            kamcord=false;
        }


        // Unlike the other switches, a stored "off" here also cancels every scheduled notification
        // again on each enable.
        if(!PlayerPrefs.HasKey("notif"))
        {
            //prakticno ovde ulazi
            PlayerPrefs.SetInt("notif",1);
            UkljuciDugme(dugme_notif);
        }
        else if(PlayerPrefs.GetInt("notif")==1)
        {
            UkljuciDugme(dugme_notif);
        }
        else
        {
            IskljuciDugme(dugme_notif);
            // Notifikacije.notif is a static instance that must already exist when this dialog is
            // enabled.
            Notifikacije.notif.Otkazi_sve_notifikacije();
        }

        if(!PlayerPrefs.HasKey("joypad"))
        {
            //prakticno ovde ulazi
            PlayerPrefs.SetInt("joypad",1);
            UkljuciDugme(dugme_joypad);
        }
        else if(PlayerPrefs.GetInt("joypad")==1)
        {
            UkljuciDugme(dugme_joypad);
        }
        else
        {
            IskljuciDugme(dugme_joypad);
        }

        // Always applies the compact layout, which hides the camcord and restore buttons. Only a
        // later call to Proveri_Restore_Purchase can switch to the five-button layout.
        Restorovan_purchase_edit_dialog();

        // The language UI is set up first, so that the text refresh after it sees the current
        // language state.
        Inicijalizuj_Jezike();
	    Refreshuj_Tekstove();
       
	}
	void Start () {

	}
	
	void Update () {
		
		// Press phase: only the first collider along the ray counts. The checks are separate ifs,
		// but each field is a different button, so one press matches at most one of them.
		if(Input.GetMouseButtonDown(0))
		{
			// Camera.main must exist and be tagged MainCamera, or this throws.
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray,out hit))
			{
                if(hit.transform==dugme_back)
                {
                    temp_transform=dugme_back;
                    KlikNaDoleDugmeBack();
                }
                if(hit.transform==dugme_zvuk)
                {
                    temp_transform=dugme_zvuk;
                    KlikNaDoleDugmeZvuk();
                }
                if(hit.transform==dugme_camcord)
                {
                    temp_transform=dugme_camcord;
                    KlikNaDoleDugmeCamcord();
                }
                if(hit.transform==dugme_notif)
                {
                    temp_transform=dugme_notif;
                    KlikNaDoleDugmeNotif();
                }
                if(hit.transform==dugme_joypad)
                {
                    temp_transform=dugme_joypad;
                    KlikNaDoleDugmeJoypad();
                }
                if(hit.transform==dugme_restore_purchase)
                {
                        temp_transform=dugme_restore_purchase;
                        KlikNaDoleDugmeRestore();
                }
                // The arrow press handlers are empty, so arrows get no press bounce and leave
                // pustena_animacija_dugmeta false.
                if(hit.transform==dugme_levo)
                {
                    temp_transform=dugme_levo;
                    KlikNaDoleDugmeLevo();
                }
                if(hit.transform==dugme_desno)
                {
                    temp_transform=dugme_desno;
                    KlikNaDoleDugmeDesno();
                }
                if(hit.transform==temp_dugme_engleski)
                {
                    temp_transform=temp_dugme_engleski;
                    KlikNaDoleDugmeTempEngleski();
                }
                if(hit.transform==temp_dugme_ruski)
                {
                    temp_transform=temp_dugme_ruski;
                    KlikNaDoleDugmeTempRuski();
                }
                if(hit.transform==temp_dugme_srpski)
                {
                    temp_transform=temp_dugme_srpski;
                    KlikNaDoleDugmeTempSrpski();
                }
                if(hit.transform==temp_dugme_spanski)
                {
                    temp_transform=temp_dugme_spanski;
                    KlikNaDoleDugmeTempSpanski();
                }

			}
			
		}//kraj if(Input.GetMouseButtonDown(0))
		
		
		// Release phase: the release bounce plays wherever the pointer is released, even off the
		// button, as long as a press started one.
		if(Input.GetMouseButtonUp(0))
		{
           
			if(pustena_animacija_dugmeta==true)
			{
				// Rewinding to zero restarts Bounce3 even if it is still playing from a previous
				// click.
				transform_koji_se_animira.animation["Bounce3"].time=0f;
				transform_koji_se_animira.animation.Play("Bounce3");
                pustena_animacija_dugmeta=false;
			}
			
			
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray,out hit))
			{
				// The action runs only when the release ray hits the same transform that was
				// stored on press. Releasing somewhere else only plays the bounce.
				if(hit.transform==temp_transform)
				{

                    if(temp_transform==dugme_back)
                    {
                        KlikNaDugmeBack();
                    }
                    if(temp_transform==dugme_zvuk)
                    {
                        KlikNaDugmeZvuk();
                    }
                    if(temp_transform==dugme_camcord)
                    {
                        KlikNaDugmeCamcord();
                    }
                    if(temp_transform==dugme_notif)
                    {
                        KlikNaDugmeNotif();
                    }
                    if(temp_transform==dugme_joypad)
                    {
                        KlikNaDugmeJoypad();
                    }
                    if(hit.transform==dugme_restore_purchase)
                    {
                            KlikNaDugmeRestore();
                    }
                    if(hit.transform==dugme_levo)
                    {
                        KlikNaDugmeLevo();
                    }
                    if(hit.transform==dugme_desno)
                    {
                        KlikNaDugmeDesno();
                    }
                    if(hit.transform==temp_dugme_engleski)
                    {
                        KlikNaTempDugmeEngleski();
                    }
                    if(hit.transform==temp_dugme_ruski)
                    {
                        KlikNaTempDugmeRuski();
                    }
                    if(hit.transform==temp_dugme_srpski)
                    {
                        KlikNaTempDugmeSrpski();
                    }
                    if(hit.transform==temp_dugme_spanski)
                    {
                        KlikNaTempDugmeSpanski();
                    }
				}
				
			}

		}//kraj if(Input.GetMouseButtonUp(0))
		
	}//kraj update funkcije
	
	//metode za Klik Dole na dugme
	//-------------------------------------------------------------------------------------------
    void KlikNaDoleDugmeBack()
    {
        // Every press handler follows the same pattern: mark the bounce as pending, remember the
        // button, then rewind and play Bounce2. Each button therefore needs a legacy Animation
        // component with clips named Bounce2 and Bounce3.
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=dugme_back;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
	void KlikNaDoleDugmeZvuk()
	{
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme_zvuk;
		transform_koji_se_animira.animation["Bounce2"].time=0f;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
    void KlikNaDoleDugmeCamcord()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=dugme_camcord;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeNotif()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=dugme_notif;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeJoypad()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=dugme_joypad;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeRestore()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=dugme_restore_purchase;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeTempEngleski()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=temp_dugme_engleski;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeTempRuski()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=temp_dugme_ruski;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeTempSrpski()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=temp_dugme_srpski;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    void KlikNaDoleDugmeTempSpanski()
    {
        pustena_animacija_dugmeta=true;
        transform_koji_se_animira=temp_dugme_spanski;
        transform_koji_se_animira.animation["Bounce2"].time=0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }
    //-------------------------------------------------------------------------------------------
    //-------------------------------------------------------------------------------------------

	//METODE ZA Klik Dugme
	//-------------------------------------------------------------------------------------------
	void KlikNaDugmeZvuk()
	{
		// The next value comes from the stored pref, not the static flag. Both are always written
		// together, so they stay in step.
		if(PlayerPrefs.GetInt("sound")==1)
		{
			PlayerPrefs.SetInt("sound",0);
			IskljuciDugme(dugme_zvuk);
			zvuk=false;
			Kontroler_zvuka.SendMessage("Iskljucen");
		}
		else
		{
			PlayerPrefs.SetInt("sound",1);
			UkljuciDugme(dugme_zvuk);
			zvuk=true;
			Kontroler_zvuka.SendMessage("Ukljucen");
		}

		// The click sound is requested after the on or off message. When sound is turned back on,
		// the controller is already enabled when this request arrives.
		Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
	}//kraj void KlikNaDugmeZvuk()

    void KlikNaDugmeCamcord()
    {
        if(PlayerPrefs.GetInt("camcord")==1)
        {
            PlayerPrefs.SetInt("camcord",0);
            IskljuciDugme(dugme_camcord);
            kamcord=false;

            // Turning camcord off also hides the separate camcord button if it is currently
            // active. Turning camcord on does not show that button again.
            if(Kamcord_dugme.activeInHierarchy)
            {
                Kamcord_dugme.SetActive(false);
            }

        }
        else
        {
            PlayerPrefs.SetInt("camcord",1);
            UkljuciDugme(dugme_camcord);
            kamcord=true;
        }

        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
    }

    void KlikNaDugmeNotif()
    {
        if(PlayerPrefs.GetInt("notif")==1)
        {
            PlayerPrefs.SetInt("notif",0);
            IskljuciDugme(dugme_notif);
            // Turning notifications off cancels everything already scheduled. Turning them on
            // schedules nothing here.
            Notifikacije.notif.Otkazi_sve_notifikacije();
        }
        else
        {
            PlayerPrefs.SetInt("notif",1);
            UkljuciDugme(dugme_notif);
        }

        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
    }
    void KlikNaDugmeJoypad()
    {
        // This button has no stored switch: clicking it only calls MoreApps on
        // Komunikacija.Sistem, even though OnEnable shows an on or off state for it.
        Komunikacija.Sistem.MoreApps();
        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
    }

    void KlikNaDugmeRestore()
    {
        Komunikacija.Sistem.RestorePurchase();
        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
    }

    /// <summary>
    /// The order matters: hide the interface, erase every PlayerPrefs key (including sound and flag
    /// choice), let GameControl reload its data, then load scene index 1. Because every key is
    /// erased, the next OnEnable falls back to the defaults.
    /// </summary>
    void IskljuciInterfejsILoaduj()
    {
        Interfejs.SetActive(false);
        
        PlayerPrefs.DeleteAll();
        GameControl.control.Load();
        
        Application.LoadLevel(1);
    }
	//-------------------------------------------------------------------------------------------
	//-------------------------------------------------------------------------------------------
	
	void UkljuciDugme(Transform dugme)
	{
		// Shows the "on" visual (child 1) and hides the "off" visual (child 0). The button must
		// have at least two children.
		dugme.GetChild(0).gameObject.SetActive(false);
		dugme.GetChild(1).gameObject.SetActive(true);
	}
	
	void IskljuciDugme(Transform dugme)
	{
		// Mirror of UkljuciDugme: child 0 shown, child 1 hidden.
		dugme.GetChild(0).gameObject.SetActive(true);
		dugme.GetChild(1).gameObject.SetActive(false);
	}
	
	void KlikNaDugmeBack()
	{
		// Uses the string overloads, so StopCoroutine can stop a run started by the previous
		// click. A second click restarts the closing animation instead of running two coroutines
		// at once.
		StopCoroutine("KlikDugmeBackKorut");
		StartCoroutine("KlikDugmeBackKorut");
		Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");

	}

	IEnumerator KlikDugmeBackKorut()
	{
		transform.animation["DijalogSettingsOdlazi"].time=0f;
		transform.animation.Play("DijalogSettingsOdlazi");
		
		// Waits for the clip's length in scaled time, then deactivates the dialog. The next
		// activation runs OnEnable again.
		yield return new WaitForSeconds(transform.animation["DijalogSettingsOdlazi"].length);
		
		gameObject.SetActive(false);
	}
    //---------------------------------------------------------------------------
    void KlikNaDoleDugmeLevo()
    {
        
    }

    void KlikNaDoleDugmeDesno()
    {
        
    }

    /// <summary>
    /// The animation starts before the indices change, so the clips play on the flags in their old
    /// slots. Animiraj takes the reverse branch for any value other than 1.
    /// </summary>
    void KlikNaDugmeLevo()
    {
        Animiraj(2);
        
        // Every slot index moves up by one and wraps past the end to 0, so the seven slots stay
        // consecutive. With 10 flags, a centre index of 9 becomes 0.
        zastavica_pom_levo++;
        if(zastavica_pom_levo>zastavice.Length-1)
        {
            zastavica_pom_levo=0;
        }

        zastavica_levo_2++;
        if(zastavica_levo_2>zastavice.Length-1)
        {
            zastavica_levo_2=0;
        }

        zastavica_levo_1++;
        if(zastavica_levo_1>zastavice.Length-1)
        {
            zastavica_levo_1=0;
        }

        prikazana_zastava++;
        if(prikazana_zastava>zastavice.Length-1)
        {
            prikazana_zastava=0;
        }

        zastavica_desno_1++;
        if(zastavica_desno_1>zastavice.Length-1)
        {
            zastavica_desno_1=0;
        }

        zastavica_desno_2++;
        if(zastavica_desno_2>zastavice.Length-1)
        {
            zastavica_desno_2=0;
        }

        zastavica_pom_desno++;
        if(zastavica_pom_desno>zastavice.Length-1)
        {
            zastavica_pom_desno=0;
        }
       
        //primer za jezike
        PlayerPrefs.SetInt("zastava",prikazana_zastava);

        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
    }

    void KlikNaDugmeDesno()
    {
        // Forward clips are played on the current slots, then every index steps down by one.
        Animiraj(1);


        zastavica_pom_levo--;
        if(zastavica_pom_levo<0)
        {
            zastavica_pom_levo=zastavice.Length-1;
        }

        zastavica_levo_2--;
        if(zastavica_levo_2<0)
        {
            zastavica_levo_2=zastavice.Length-1;
        }

        zastavica_levo_1--;
        if(zastavica_levo_1<0)
        {
            zastavica_levo_1=zastavice.Length-1;
        }

        // Wraps below zero to the last element: with 10 flags, 0 becomes 9.
        prikazana_zastava--;
        if (prikazana_zastava < 0)
        {
            prikazana_zastava = zastavice.Length - 1;
        }

        zastavica_desno_1--;
        if(zastavica_desno_1<0)
        {
            zastavica_desno_1=zastavice.Length-1;
        }

        zastavica_desno_2--;
        if(zastavica_desno_2<0)
        {
            zastavica_desno_2=zastavice.Length-1;
        }

        zastavica_pom_desno--;
        if(zastavica_pom_desno<0)
        {
            zastavica_pom_desno=zastavice.Length-1;
        }

        //primer za jezike
        PlayerPrefs.SetInt("zastava",prikazana_zastava);

        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
    }

    /// <summary>
    /// With smer 1, each flag's clip plays forward from time 0 at speed 1. Any other value plays
    /// clips in reverse from their end at speed -1. The reverse branch applies each clip to the
    /// flag one slot further right than the forward branch does: forward plays Jezici_na_desno_3 on
    /// desno_2, reverse plays it on pom_desno.
    /// </summary>
    void Animiraj(int smer)
    {
        if(smer==1)
        {
            // Speed must be set on every call, because the reverse branch leaves these same clip
            // states at -1.
            zastavice[zastavica_pom_levo].animation["Jezici_s_leva_3"].speed=1f;
            zastavice[zastavica_levo_2].animation["Jezici_s_leva_2"].speed=1f;
            zastavice[zastavica_levo_1].animation["Jezici_s_leva_1"].speed=1f;
            zastavice[prikazana_zastava].animation["Jezici_na_desno_1"].speed=1f;
            zastavice[zastavica_desno_1].animation["Jezici_na_desno_2"].speed=1f;
            zastavice[zastavica_desno_2].animation["Jezici_na_desno_3"].speed=1f;

            zastavice[zastavica_pom_desno].animation["Jezici_na_desno_3"].time=0f;
            zastavice[zastavica_desno_2].animation["Jezici_na_desno_2"].time=0f;
            zastavice[zastavica_desno_1].animation["Jezici_na_desno_1"].time=0f;
            zastavice[prikazana_zastava].animation["Jezici_s_leva_1"].time=0f;
            zastavice[zastavica_levo_1].animation["Jezici_s_leva_2"].time=0f;
            zastavice[zastavica_levo_2].animation["Jezici_s_leva_3"].time=0f;

            zastavice[zastavica_pom_levo].animation.Play("Jezici_s_leva_3");
            zastavice[zastavica_levo_2].animation.Play("Jezici_s_leva_2");
            zastavice[zastavica_levo_1].animation.Play("Jezici_s_leva_1");
            zastavice[prikazana_zastava].animation.Play("Jezici_na_desno_1");
            zastavice[zastavica_desno_1].animation.Play("Jezici_na_desno_2");
            zastavice[zastavica_desno_2].animation.Play("Jezici_na_desno_3");
            


        }
        else
        {
            zastavice[zastavica_pom_desno].animation["Jezici_na_desno_3"].speed=-1f;
            zastavice[zastavica_desno_2].animation["Jezici_na_desno_2"].speed=-1f;
            zastavice[zastavica_desno_1].animation["Jezici_na_desno_1"].speed=-1f;
            zastavice[prikazana_zastava].animation["Jezici_s_leva_1"].speed=-1f;
            zastavice[zastavica_levo_1].animation["Jezici_s_leva_2"].speed=-1f;
            zastavice[zastavica_levo_2].animation["Jezici_s_leva_3"].speed=-1f;

            // Starting a reversed clip at its length makes it run back to the start, which is the
            // clip's opening pose.
            zastavice[zastavica_pom_desno].animation["Jezici_na_desno_3"].time=zastavice[zastavica_pom_desno].animation["Jezici_na_desno_3"].length;
            zastavice[zastavica_desno_2].animation["Jezici_na_desno_2"].time=zastavice[zastavica_desno_2].animation["Jezici_na_desno_2"].length;
            zastavice[zastavica_desno_1].animation["Jezici_na_desno_1"].time=zastavice[zastavica_desno_1].animation["Jezici_na_desno_1"].length;
            zastavice[prikazana_zastava].animation["Jezici_s_leva_1"].time=zastavice[prikazana_zastava].animation["Jezici_s_leva_1"].length;
            zastavice[zastavica_levo_1].animation["Jezici_s_leva_2"].time=zastavice[zastavica_levo_1].animation["Jezici_s_leva_2"].length;
            zastavice[zastavica_levo_2].animation["Jezici_s_leva_3"].time=zastavice[zastavica_levo_2].animation["Jezici_s_leva_3"].length;

            
            zastavice[zastavica_pom_desno].animation.Play("Jezici_na_desno_3");
            zastavice[zastavica_desno_2].animation.Play("Jezici_na_desno_2");
            zastavice[zastavica_desno_1].animation.Play("Jezici_na_desno_1");
            zastavice[prikazana_zastava].animation.Play("Jezici_s_leva_1");
            zastavice[zastavica_levo_1].animation.Play("Jezici_s_leva_2");
            zastavice[zastavica_levo_2].animation.Play("Jezici_s_leva_3");

        }
    }

    /// <summary>
    /// Carousel mode places flags directly from saved state without animation. The mask mode only
    /// shows or hides the four language masks.
    /// </summary>
    void Inicijalizuj_Jezike()
    {
        

        if(!temp_tekstovi_bool)
        {
            // A missing key falls back to the field's current value. A stored index must be below
            // zastavice.Length, or the array access below fails.
            prikazana_zastava=PlayerPrefs.GetInt("zastava",prikazana_zastava);

            // Each neighbour is one step from the previous with a single wrap. With 10 flags and a
            // saved 1: levo_1 0, levo_2 9, pom_levo 8, desno_1 2, desno_2 3, pom_desno 4.
            zastavica_levo_1=prikazana_zastava-1;
            if(zastavica_levo_1<0)
            {
                zastavica_levo_1=zastavice.Length-1;
            }

            zastavica_levo_2=zastavica_levo_1-1;
            if(zastavica_levo_2<0)
            {
                zastavica_levo_2=zastavice.Length-1;
            }

            zastavica_pom_levo=zastavica_levo_2-1;
            if(zastavica_pom_levo<0)
            {
                zastavica_pom_levo=zastavice.Length-1;
            }

            zastavica_desno_1=prikazana_zastava+1;
            if(zastavica_desno_1>zastavice.Length-1)
            {
                zastavica_desno_1=0;
            }

            zastavica_desno_2=zastavica_desno_1+1;
            if(zastavica_desno_2>zastavice.Length-1)
            {
                zastavica_desno_2=0;
            }

            zastavica_pom_desno=zastavica_desno_2+1;
            if(zastavica_pom_desno>zastavice.Length-1)
            {
                zastavica_pom_desno=0;
            }

            

            //ovde gasimo prvo sve do jedan
            for(int k=0;k<zastavice.Length;k++)
            {
                // Every flag is first shrunk to zero and moved away. Only the seven slotted flags
                // are then placed, so all other flags stay invisible.
                zastavice[k].localScale=new Vector3(0f,0f,0f);
                zastavice[k].localPosition=new Vector3(100f,100f,0f);
            }

            zastavice[prikazana_zastava].transform.localPosition=new Vector3(0f,0f,0f);
            // The centre flag is the largest, and scale falls off with distance from the centre.
            // The values match the end poses the carousel clips need.
            zastavice[prikazana_zastava].transform.localScale=new Vector3(1.15f,1.15f,1f);

            zastavice[zastavica_levo_1].transform.localPosition=new Vector3(-1.32f,0f,0f);
            zastavice[zastavica_levo_1].transform.localScale=new Vector3(0.927573f,0.927573f,0.927573f);

            zastavice[zastavica_levo_2].transform.localPosition=new Vector3(-2.48f,0f,0f);
            zastavice[zastavica_levo_2].transform.localScale=new Vector3(0.7958578f,0.7958578f,0.7958578f);

            zastavice[zastavica_desno_1].transform.localPosition=new Vector3(1.32f,0f,0f);
            zastavice[zastavica_desno_1].transform.localScale=new Vector3(0.927573f,0.927573f,0.927573f);

            zastavice[zastavica_desno_2].transform.localPosition=new Vector3(2.48f,0f,0f);
            zastavice[zastavica_desno_2].transform.localScale=new Vector3(0.7958578f,0.7958578f,0.7958578f);

            // The two outer slots sit off to the sides at zero scale, ready for the next slide to
            // bring a flag into view.
            zastavice[zastavica_pom_levo].transform.localPosition=new Vector3(-10f,0f,0f);
            zastavice[zastavica_pom_levo].transform.localScale=new Vector3(0f,0f,0f);

            zastavice[zastavica_pom_desno].transform.localPosition=new Vector3(10f,0f,0f);
            zastavice[zastavica_pom_desno].transform.localScale=new Vector3(0f,0f,0f);

        }
        else
        {
            // Any stored value other than the four names leaves the masks as they are.
            string inicijalni_temp_jezik=PlayerPrefs.GetString("setovan_jezik");

            if(inicijalni_temp_jezik=="Engleski")
            {
                maske_za_temp_jezike[0].SetActive(false);
                maske_za_temp_jezike[1].SetActive(true);
                maske_za_temp_jezike[2].SetActive(true);
                maske_za_temp_jezike[3].SetActive(true);
            }
            else if(inicijalni_temp_jezik=="Srpski")
            {
                maske_za_temp_jezike[0].SetActive(true);
                maske_za_temp_jezike[1].SetActive(true);
                maske_za_temp_jezike[2].SetActive(false);
                maske_za_temp_jezike[3].SetActive(true);
            }
            else if(inicijalni_temp_jezik=="Ruski")
            {
                maske_za_temp_jezike[0].SetActive(true);
                maske_za_temp_jezike[1].SetActive(false);
                maske_za_temp_jezike[2].SetActive(true);
                maske_za_temp_jezike[3].SetActive(true);
            }
            else if(inicijalni_temp_jezik=="Spanski")
            {
                maske_za_temp_jezike[0].SetActive(true);
                maske_za_temp_jezike[1].SetActive(true);
                maske_za_temp_jezike[2].SetActive(true);
                maske_za_temp_jezike[3].SetActive(false);
            }
        }
    }

    void Refreshuj_Tekstove()
    {
        for(int i=0;i<tekstovi_svi.Length;i++)
        {
            // Called once per enable for every text mesh in the list, after the language setup.
            tekstovi_svi[i].RefreshMeshEditor();
        }
    }

    /// <summary>
    /// The same mask pattern as the matching case in Inicijalizuj_Jezike. The language name is then
    /// passed to Spisak_Tekstova through its Promeni_Jezik method. Nothing here writes
    /// "setovan_jezik".
    /// </summary>
    void KlikNaTempDugmeEngleski()
    {
        maske_za_temp_jezike[0].SetActive(false);
        maske_za_temp_jezike[1].SetActive(true);
        maske_za_temp_jezike[2].SetActive(true);
        maske_za_temp_jezike[3].SetActive(true);
        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");

        Spisak_Tekstova.SendMessage("Promeni_Jezik","Engleski");
    }

    void KlikNaTempDugmeRuski()
    {
        maske_za_temp_jezike[0].SetActive(true);
        maske_za_temp_jezike[1].SetActive(false);
        maske_za_temp_jezike[2].SetActive(true);
        maske_za_temp_jezike[3].SetActive(true);
        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");

        Spisak_Tekstova.SendMessage("Promeni_Jezik","Ruski");
    }
    void KlikNaTempDugmeSrpski()
    {
        maske_za_temp_jezike[0].SetActive(true);
        maske_za_temp_jezike[1].SetActive(true);
        maske_za_temp_jezike[2].SetActive(false);
        maske_za_temp_jezike[3].SetActive(true);
        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");

        Spisak_Tekstova.SendMessage("Promeni_Jezik","Srpski");
    }

    void KlikNaTempDugmeSpanski()
    {
        maske_za_temp_jezike[0].SetActive(true);
        maske_za_temp_jezike[1].SetActive(true);
        maske_za_temp_jezike[2].SetActive(true);
        maske_za_temp_jezike[3].SetActive(false);
        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");

        Spisak_Tekstova.SendMessage("Promeni_Jezik","Spanski");
    }

    //restore purchase kod
    public void Restorovan_purchase_edit_dialog()
    {
        Dugmici_Parent.transform.localPosition=new Vector3(0f,0.92f,0f);
        Dugmici_Parent.transform.localScale=new Vector3(1f,1f,1f);

        //gasi camcord i restore dugme i crtice
        dugme_camcord.gameObject.SetActive(false);
        dugme_restore_purchase.gameObject.SetActive(false);
        // The last divider is hidden by index from the end, so this works for any array length.
        crtice[crtice.Length-1].gameObject.SetActive(false);
        crtice[0].gameObject.SetActive(false);

        //postavi preostala dugmad
        dugme_zvuk.transform.localPosition=new Vector3(-2.35f,1.55f,0f);
        dugme_notif.transform.localPosition=new Vector3(0f,1.55f,0f);
        dugme_joypad.transform.localPosition=new Vector3(2.35f,1.55f,0f);

        crtice[1].transform.localPosition=new Vector3(-1.175f,2.4f,0f);
        crtice[2].transform.localPosition=new Vector3(1.175f,2.4f,0f);

        //podesi back dugme
        dugme_back.transform.localPosition=new Vector3(3.9f,3.60211f,0f);
    }
    /// <summary>
    /// Five-button layout, scaled to 0.88 and spaced 2.1 apart. It activates only the restore
    /// button and the last divider; the active state of the camcord button and the first divider is
    /// left unchanged.
    /// </summary>
    public void Nije_Restorovan_purchase_edit_dialog()
    {
        Dugmici_Parent.transform.localPosition=new Vector3(0f,1.17f,0f);
        Dugmici_Parent.transform.localScale=new Vector3(0.88f,0.88f,1f);
        dugme_zvuk.transform.localPosition=new Vector3(-4.2f,1.55f,0f);
        dugme_camcord.transform.localPosition=new Vector3(-2.1f,1.55f,0f);
        dugme_notif.transform.localPosition=new Vector3(0f,1.55f,0f);
        dugme_joypad.transform.localPosition=new Vector3(2.1f,1.55f,0f);
        dugme_restore_purchase.transform.localPosition=new Vector3(4.2f,1.55f,0f);

        crtice[0].transform.localPosition=new Vector3(-2.78f,2.4f,0f);
        crtice[1].transform.localPosition=new Vector3(-0.92f,2.4f,0f);
        crtice[2].transform.localPosition=new Vector3(0.92f,2.4f,0f);
        crtice[3].transform.localPosition=new Vector3(2.78f,2.4f,0f);

        dugme_restore_purchase.gameObject.SetActive(true);
        crtice[crtice.Length-1].gameObject.SetActive(true);
       


    }

    /// <summary>
    /// Either purchase flag on Komunikacija.Sistem selects the compact layout, which hides the
    /// restore button. Only when both flags are false does the five-button layout with the restore
    /// button appear.
    /// </summary>
    public void Proveri_Restore_Purchase()
    {
        if(Komunikacija.Sistem.double_coins || Komunikacija.Sistem.quadruple_coins)
        {
            //ovde se obradjuje rucno mrdanje dugmica
            Restorovan_purchase_edit_dialog();
        }
        else
        {
            Nije_Restorovan_purchase_edit_dialog();
        }
    }
    
}//kraj klase
