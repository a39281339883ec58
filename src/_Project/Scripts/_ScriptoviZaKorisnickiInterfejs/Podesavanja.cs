/*
 * Startup settings and back-key handling. Awake caps the frame rate, caches the screen corners in
 * world space in shared static fields, and turns stored preferences into EkranSettings flags and a
 * sound on/off message. Keys not yet saved get a default of 1. Update sends Escape to the active
 * screens, otherwise to the interface, otherwise it opens the last screen in niz_ekrana. A 0.5
 * second lockout follows each handled press.
 */
using UnityEngine;
using System.Collections;

public class Podesavanja : MonoBehaviour {
	
	public static bool telefon = false;
	public static bool dozvoljenklik = true;
	public static bool postavibombucimkliknes = true;
	public static bool testiranjetemp = true;

	public GameObject Kontroler_zvuka;
	public GameObject [] niz_ekrana;
	public GameObject Interfejs;
	public GameObject Komunikacija;
	
	/// <summary>
	/// False during the lockout after a handled press, and the Dozvoli_klik_back coroutine sets it
	/// back to true.
	/// </summary>
	private bool dozvoljen_klik_back = true;

	//Ovo su nam granice gde se pocinju Patosi i Portal
	public static Vector3 gornjeDesnoCose = new Vector3(0,0,0);
	public static Vector3 donjeLevoCose = new Vector3(0,0,0);

	/// <summary>
	/// Unlike DrziMotkuUnutra and DrziOruzjeUnutra, this keeps z as ScreenToWorldPoint returns it.
	/// </summary>
	public static void SetujGornjeIDonjeCose() 
	{
		Vector3 donjeLevoScreena = new Vector3(0,0,0);
		Vector3 gornjeDesnoScreena = new Vector3(Screen.width,Screen.height,0);
		donjeLevoCose = Camera.main.ScreenToWorldPoint(donjeLevoScreena);
		gornjeDesnoCose = Camera.main.ScreenToWorldPoint (gornjeDesnoScreena);
	}
	
	void Awake () 
	{
		//OGRANICAVAM FRAMEOVE
		Application.targetFrameRate = 300;
		SetujGornjeIDonjeCose ();

		telefon = true;

		// A missing key counts as on and is saved as 1, so the first launch has sound on.
		if(!PlayerPrefs.HasKey("sound"))
		{ 
			PlayerPrefs.SetInt("sound", 1); 
			EkranSettings.zvuk = true;
			Kontroler_zvuka.SendMessage ("Ukljucen");
		}
		else if(PlayerPrefs.GetInt("sound") == 1) 
		{ 
			EkranSettings.zvuk = true;
			Kontroler_zvuka.SendMessage ("Ukljucen");
		}
		else
		{  
			EkranSettings.zvuk = false;
			Kontroler_zvuka.SendMessage ("Iskljucen");
		}
		
		if(!PlayerPrefs.HasKey("camcord"))
		{ 
			PlayerPrefs.SetInt("camcord", 1); 
			EkranSettings.kamcord = true;
		}
		else if(PlayerPrefs.GetInt("camcord") == 1) 
		{ 
			EkranSettings.kamcord = true;
		}
		else
		{ 
			EkranSettings.kamcord = false;
		}
		
		// This class only gives notif and joypad a default and never reads them.
		if(!PlayerPrefs.HasKey("notif"))
		{ 
			PlayerPrefs.SetInt("notif", 1); 
		}
		
		if(!PlayerPrefs.HasKey("joypad"))
				{ 
						PlayerPrefs.SetInt("joypad", 1); 
				}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && dozvoljen_klik_back)
		{
			// Every active screen gets the message, and once any screen is found the lockout skips
			// the interface and exit branches below.
			for(int i=0; i<niz_ekrana.Length; i++)
			{	
				if(niz_ekrana[i].activeInHierarchy)
				{
					dozvoljen_klik_back = false;
					StartCoroutine("Dozvoli_klik_back");
					niz_ekrana[i].SendMessage("KlikNaDugmeBack");
				}
			}	
			
			if(dozvoljen_klik_back && Interfejs.activeInHierarchy)
			{
				dozvoljen_klik_back = false;
				StartCoroutine("Dozvoli_klik_back");
				Interfejs.transform.parent.gameObject.SendMessage("KlikNaDugmeOff");
			}
			
			if(dozvoljen_klik_back) //Ovo je ono kad je aplikacija zakucana, ovo je hitan izlaz, pojavljuje se Exit ekran...
			{
				dozvoljen_klik_back = false;
				StartCoroutine("Dozvoli_klik_back");
				// Fallback when nothing else handled the press: the last entry of niz_ekrana is
				// shown, so the array must not be empty.
				niz_ekrana[niz_ekrana.Length-1].SetActive(true);
			}
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && !dozvoljen_klik_back)
		{
			//KAD UPADNE U BANER A KLIKNE NA BACK
			//ODMAH ZAKIVA BAN
			Komunikacija.SendMessage("Skloni_Reklamu");
		}
	}
	
	/// <summary>
	/// These set the lockout flag directly, without the timer.
	/// </summary>
	private void Zabrani_klik_na_back(){ dozvoljen_klik_back = false; } 
	private void Dozvoli_klik_na_back(){ dozvoljen_klik_back = true; }
	/// <summary>
	/// Ends the lockout after 0.5 seconds. Several presses can each start one, and the first to
	/// finish re-enables back.
	/// </summary>
	IEnumerator Dozvoli_klik_back()
	{	
		//kad pokusa da klikne da mu ostalo ne sacuva posledji click(a kad ade na pitamo se skroz nazad	
		yield return new WaitForSeconds(0.5f);
		dozvoljen_klik_back = true;
	}
}
