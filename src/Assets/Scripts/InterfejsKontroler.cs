/*
 * Routes clicks on the in-game menu's buttons and shows one of its tab panels at a time, and opens
 * or closes the whole menu with an animation. Update casts a ray on mouse press and again on
 * release, and a button's action runs only when both rays hit the same button, which is remembered
 * in temp_transform. Opening and closing share the "PadaInterfejs" clip: closing plays it
 * backwards through a coroutine, and opening stops that coroutine. Before the shop opens, several
 * entry points store a number under a PlayerPrefs key, and some clicks send a message to the
 * tutorial object while its steps are still running.
 */
using UnityEngine;
using System.Collections;

public class InterfejsKontroler : MonoBehaviour 
{
	public Transform dugme_off;
	public Transform dugme_on;
	public Transform dugme_Weapon;		
	public Transform dugme_Celeb;		
	public Transform dugme_World;		
	public Transform dugme_Inventory;	
	public Transform dugme_Shop;	
	public Transform Free_Dugme_Interfejs;
	public Transform dugme_Missions;
	public Transform dugme_Lives;
	public Transform dugme_settings;
	public Transform dugme_plus_dijamanti;
	public Transform dugme_plus_novcici;
	
	public GameObject Ekran_Missions;
	public GameObject Ekran_Settings;
	
	public GameObject holder_Weapon;
	public GameObject holder_Celeb;
	public GameObject holder_World;
	public GameObject holder_Inventory;
	public GameObject holder_Shop;
	
	public GameObject kontroler_Health;
	
	
	private Transform temp_transform;
	
	public GameObject _Interfejs;

	
	/// <summary>
	/// Object whose "PadaInterfejs" clip opens and closes the menu; its speed sign chooses the
	/// direction.
	/// </summary>
	public Transform Animirani_deo_dijaloga;

	/// <summary>
	/// Set by the press handlers that start "Bounce2", so that the next release plays "Bounce3" on
	/// the same transform_koji_se_animira.
	/// </summary>
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;
	
	/// <summary>
	/// Fixed local positions that UkljuciInterfejs restores for three buttons whenever
	/// SrediInterfejs.varijanta_ratio is not 5.
	/// </summary>
	private Vector3 pozicija_dugmeta_Missions = new Vector3(-4.394895f, 0, 0);
	private Vector3 pozicija_dugmeta_Lives = new Vector3(-3.506963f, 0, 0);
	private Vector3 pozicija_dugmeta_Settings = new Vector3(-2.624462f, 0, 0);
	
	/// <summary>
	/// Negative speed plays "PadaInterfejs" backwards. The close coroutine divides by its negation
	/// to get a positive wait.
	/// </summary>
	private float brzina_animacije_na_gore = -1.3f;

	private float vreme_na_gore;
	/// <summary>
	/// Guards against a second close coroutine, and tells UkljuciInterfejs whether there is one to
	/// stop.
	/// </summary>
	private bool startovana_korutina_iskljucivanja_interfejsa = false;
	
	public Transform zuti_trouglic;
	
	public GameObject Tutorial_GO;
	
	public GameObject Kontroler_zvuka;
	
	public GameObject dugme_free_na_glavnom_ekranu;
	public SpriteRenderer[] Dugme_Free_U_Interfejsu;

	void Start() 
	{
	}
	
	/// <summary>
	/// Runs on every activation, so the menu always reopens on the Weapon tab.
	/// </summary>
	void OnEnable()
	{
		AktivirajStaTrebaPocetak();
	}

	void Update() 
	{
		// Press phase: this only records which button was hit and starts its press animation. The
		// real action waits for the release.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				
				if(hit.transform == dugme_Weapon)
				{
					temp_transform = dugme_Weapon;
					KlikNaDoleDugmeWeapon();
				}
				else if(hit.transform == dugme_Celeb)
				{
					temp_transform = dugme_Celeb;
					KlikNaDoleDugmeCeleb();
				}
				else if(hit.transform == dugme_World)
				{
					temp_transform = dugme_World;
					KlikNaDoleDugmeWorld();
				}
				else if(hit.transform == dugme_Inventory)
				{
					temp_transform = dugme_Inventory;
					KlikNaDoleDugmeInventory();
				}
				else if(hit.transform == dugme_Shop)
				{
					temp_transform = dugme_Shop;
					KlikNaDoleDugmeShop();
				}
				else if(hit.transform == Free_Dugme_Interfejs)
				{
					// The two free buttons have no press handler, but they are still recorded so
					// that the release check can match them.
					temp_transform = Free_Dugme_Interfejs;
				}
				else if(hit.transform == dugme_free_na_glavnom_ekranu.transform)
				{
					temp_transform = dugme_free_na_glavnom_ekranu.transform;
				}
				else if(hit.transform == dugme_off)
				{
					temp_transform = dugme_off;
					KlikNaDoleDugmeOff();
				}
				else if(hit.transform == dugme_on)
				{
					temp_transform = dugme_on;
					KlikNaDoleDugmeOn();
				}
				else if(hit.transform == dugme_Missions)
				{
					temp_transform = dugme_Missions;
					KlikNaDoleDugmeMissions();
				}
				else if(hit.transform == dugme_Lives)
				{
					temp_transform = dugme_Lives;
					KlikNaDoleDugmeLives();
				}
				else if(hit.transform == dugme_plus_dijamanti)
				{
					temp_transform = dugme_plus_dijamanti;
					KlikNaDoleDugmePlusDijamanti();
				}
				else if(hit.transform == dugme_plus_novcici)
				{
					temp_transform = dugme_plus_novcici;
					KlikNaDoleDugmePlusNovcici();
				}
				else if(hit.transform == dugme_settings)
				{
					temp_transform = dugme_settings;
					KlikNaDoleDugmeSettings();
				}
				
			}
		}
		// Release phase: the bounce-back plays whenever a press animation was started, even if the
		// pointer has moved off the button.
		if(Input.GetMouseButtonUp(0))
		{
			
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}

			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				
				// A press on one button and a release on another fails this match, so nothing
				// fires. temp_transform is not cleared, so a later release over the same button
				// still matches.
				if(hit.transform == temp_transform)
				{
					if(hit.transform == dugme_Weapon)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeWeapon();
					}
					else if(hit.transform == dugme_Celeb)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeCeleb();
					}
					else if(hit.transform == dugme_World)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeWorld();
					}
					else if(hit.transform == dugme_Inventory)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeInventory();
					}
					else if(hit.transform == dugme_Shop)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeShop();
					}
					else if(hit.transform == Free_Dugme_Interfejs)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeFree_Interfejs();
					}
					else if(hit.transform == dugme_free_na_glavnom_ekranu.transform)
					{
						// The main-screen free button is hidden before the shop opens, so it
						// disappears at once on click.
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						
						//kad se pritisne, recimo skloni odma...
						Skloni_Dugme_Free_Coins();
						
						KlikNaDugmeFree();
					}
					else if(hit.transform == dugme_off)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeOff();
					}
					else if(hit.transform == dugme_on)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeOn();
					}
					else if(hit.transform == dugme_Missions)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeMissions();
					}
					else if(hit.transform == dugme_Lives)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeLives();
					}
					else if(hit.transform == dugme_plus_dijamanti)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmePlusDijamanti();
					}
					else if(hit.transform == dugme_plus_novcici)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmePlusNovcici();
					}
					else if(hit.transform == dugme_settings)
					{
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						KlikNaDugmeSettings();
					}

				}
			}
		}
	}
	
	/// <summary>
	/// Every tab handler hides all five holders first, so exactly one tab panel is left active.
	/// </summary>
	void KlikNaDugmeWeapon()
	{
		DeaktivirajSve();
		holder_Weapon.SetActive(true);
		
		// The tutorial is told only at step 18 and only while it has not finished.
		if(!Tutorial.kraj_tutoriala)
		{
			if(Tutorial.korak_tutoriala == 18)
			{
				Tutorial_GO.SendMessage("Kliknuto_Weapons");
			}
		}
	}
	
	void KlikNaDugmeCeleb()
	{
		DeaktivirajSve();
		holder_Celeb.SetActive(true);
	}
	
	void KlikNaDugmeWorld()
	{
		DeaktivirajSve();
		holder_World.SetActive(true);
	}
	
	void KlikNaDugmeInventory()
	{
		DeaktivirajSve();
		holder_Inventory.SetActive(true);
	}
	
	void KlikNaDugmeShop()
	{
		DeaktivirajSve();
		holder_Shop.SetActive(true);
	}
	
	/// <summary>
	/// When varijanta_ratio is 5, this button toggles the menu open or closed. For any other value
	/// it only closes the menu. In both cases it then calls Komunikacija.Sistem.Proveri_Video.
	/// </summary>
	void KlikNaDugmeOff()
	{
		
		if(SrediInterfejs.varijanta_ratio == 5)
		{
			if(_Interfejs.activeInHierarchy)
			{
				IskljuciInterfejs();
			}
			else
			{
				UkljuciInterfejs();
			}
		}
		else
		{
			IskljuciInterfejs();
		}
		
        Debug.Log ("Interfejs Kontroler ------> void KlikNaDugmeOff()   Proveri_Video");
		Komunikacija.Sistem.Proveri_Video();
	}
	
	/// <summary>
	/// Starts the closing playback part way into the clip rather than at its end. For example, with
	/// a 1 s clip, vreme_na_gore = 1/5*3 = 0.6 s, and at speed -1.3 the clip runs back to 0 in
	/// about 0.46 s.
	/// </summary>
	public void IskljuciInterfejs()
	{
		
		Animirani_deo_dijaloga.animation["PadaInterfejs"].speed = brzina_animacije_na_gore;
		vreme_na_gore = (Animirani_deo_dijaloga.animation["PadaInterfejs"].length/5.0f)*3.0f;
		Animirani_deo_dijaloga.animation["PadaInterfejs"].time = vreme_na_gore;
		
		
		// StartCoroutine runs the coroutine at once up to its first yield, so the flag is already
		// true when this call returns. Repeated clicks during the close therefore start no second
		// coroutine.
		if(!startovana_korutina_iskljucivanja_interfejsa)
		{
			// Started by name so that UkljuciInterfejs can cancel it with StopCoroutine(string),
			// which only stops coroutines started through the string overload.
			StartCoroutine("Korutina_Iskljucuje_Interfejs");
		}

		// Closed state of the yellow triangle: unrotated and slightly lowered. UkljuciInterfejs
		// raises it and turns it 180 degrees.
		zuti_trouglic.transform.localPosition = new Vector3(0, -0.03f, 0);
		zuti_trouglic.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		
	}
	
	IEnumerator Korutina_Iskljucuje_Interfejs()
	{
		startovana_korutina_iskljucivanja_interfejsa = true;
		
		Animirani_deo_dijaloga.animation.Play();
		// Waits exactly as long as the backward playback from vreme_na_gore to 0 takes, and only
		// then deactivates the menu.
		yield return new WaitForSeconds(vreme_na_gore/-brzina_animacije_na_gore);
		
		startovana_korutina_iskljucivanja_interfejsa = false;
		_Interfejs.SetActive(false);
		
	}
	
	/// <summary>
	/// Setting the speed to 1 makes the shared clip run forward again. Stopping a pending close
	/// keeps that coroutine from deactivating the menu after it has been reopened.
	/// </summary>
	void UkljuciInterfejs()
	{
		Animirani_deo_dijaloga.animation["PadaInterfejs"].speed = 1;
		
		if(startovana_korutina_iskljucivanja_interfejsa)
		{
			StopCoroutine("Korutina_Iskljucuje_Interfejs");
			startovana_korutina_iskljucivanja_interfejsa = false;
		}
		
		// The opening sound plays only when sound is enabled and the menu was actually closed, so
		// reopening an open menu stays silent.
		if(EkranSettings.zvuk && !_Interfejs.activeInHierarchy)
		{
			Kontroler_zvuka.SendMessage("OtvaraInt");
		}
		
		
		if(SrediInterfejs.varijanta_ratio != 5)
		{
			dugme_Missions.transform.localPosition = pozicija_dugmeta_Missions;
			dugme_Lives.transform.localPosition = pozicija_dugmeta_Lives;
			dugme_settings.transform.localPosition = pozicija_dugmeta_Settings;
		}
		
		
		
		SrediOruzjaUZavisnostiOdRatia();
		
		if(!_Interfejs.activeInHierarchy)
		{
			_Interfejs.SetActive(true);
		}
		
		zuti_trouglic.transform.localPosition = new Vector3(0, 0.04f, 0);
		zuti_trouglic.transform.localRotation = Quaternion.Euler(new Vector3(0,0,180));
		
		// At tutorial steps 2 and 13, opening the menu also selects the Weapon tab and reports to
		// the tutorial. Each step sends a different message.
		if(!Tutorial.kraj_tutoriala)
		{
			if(Tutorial.korak_tutoriala == 2)
			{
				
				KlikNaDugmeWeapon();
				Tutorial_GO.SendMessage("Kliknuo_Menu");
			}
			else if(Tutorial.korak_tutoriala == 13)
			{
				KlikNaDugmeWeapon();
				Tutorial_GO.SendMessage("Kliknuo_Menu_Za_Upgrade");
			}
		}
	}
	
	void SrediOruzjaUZavisnostiOdRatia()
	{
	}
	
	void KlikNaDugmeOn()
	{
		UkljuciInterfejs();
	}
	
	void KlikNaDugmeMissions()
	{
		Ekran_Missions.SetActive(true);

		if(!Tutorial.kraj_tutoriala)
		{
			// Any tutorial step below 10 reports the Missions click, not one fixed step.
			if(Tutorial.korak_tutoriala < 10)
			{
				Tutorial_GO.SendMessage("Kliknuo_Na_Missions");
			}
		}
	}
	
	void KlikNaDugmeLives()
	{
		
		// Lives handling is left to the health controller through a message.
		kontroler_Health.SendMessage("KliknutLives");

	}
		
	/// <summary>
	/// The PlayerPrefs value stored before the shop opens differs by entry point: 1 for the
	/// diamonds plus button, 0 for the coins plus button, 2 for both free buttons and 3 for the
	/// empty-heart entry.
	/// </summary>
	void KlikNaDugmePlusDijamanti()
	{
		PlayerPrefs.SetInt("novcici_dijamanti_free_ponude", 1);
		UkljuciInterfejs();
		KlikNaDugmeShop();
	}
	
	void KlikNaDugmePlusNovcici()
	{
		PlayerPrefs.SetInt("novcici_dijamanti_free_ponude", 0);
		UkljuciInterfejs();
		KlikNaDugmeShop();
	}
	
	void KlikNaDugmeFree()
	{
		PlayerPrefs.SetInt("novcici_dijamanti_free_ponude", 2);
		UkljuciInterfejs();
		KlikNaDugmeShop();	
	}
	
	/// <summary>
	/// Unlike KlikNaDugmeFree, this one does not call UkljuciInterfejs. It switches the tab inside
	/// a menu that is already visible.
	/// </summary>
	void KlikNaDugmeFree_Interfejs()
	{
		PlayerPrefs.SetInt("novcici_dijamanti_free_ponude", 2);
		KlikNaDugmeShop();
	}
	
	void KlikNaPraznoSrce()
	{
		PlayerPrefs.SetInt("novcici_dijamanti_free_ponude", 3);
		UkljuciInterfejs();
		KlikNaDugmeShop();	
	}
	
	void KlikNaDugmeSettings()
	{
		UkljuciSettings();
	}
	
	void KlikNaDugmeKamcord()
	{
	}
	
	/// <summary>
	/// Sets the default share texts for video, Facebook, Twitter and email through Kamcord.
	/// </summary>
	void PodesiKamcord()
	{
		string tubeDesc = "Beat the Dictators - fun stress relief game! Download now - https://play.google.com/store/apps/details?id=com.beatthedictator.killinggames";
		string tags = "beat, the, dictators, stress relief, boos, games, app, iphone, android";

		Kamcord.SetYouTubeSettings(tubeDesc, tags);
		Kamcord.SetFacebookDescription("Check me out playing Beat the Dictators! Try it now --> https://play.google.com/store/apps/details?id=com.beatthedictator.killinggames");

		
		// Random.Range with int arguments excludes the upper bound, so broj is 0 or 1 and each
		// default tweet gets an even chance.
		int broj = Random.Range (0, 2);
		if(broj == 0)
		{
			Kamcord.SetDefaultTweet("Awesome stress relief game - Beat the Dictators! #beat_the_dictators #iphone #coolgame");
		}
		else
		{
			Kamcord.SetDefaultTweet("Check out Beat the Dictators - cool stress relief game!! #beat_the_dictators #iphone #coolgame");
		}
		Kamcord.SetTwitterDescription("Wanna play Beat the Dictators - fun stress relief game? :) Download the game here --> https://play.google.com/store/apps/details?id=com.beatthedictator.killinggames");

		Kamcord.SetDefaultEmailSubject("Beat the Dictators - Fun Stress Relief Game! ");
		Kamcord.SetDefaultEmailBody("Wanna enjoy cool stress relief game? :) Download Beat The Dictators here --> https://play.google.com/store/apps/details?id=com.beatthedictator.killinggames");
		
	}

	void KlikNaDoleDugmeWeapon()
	{
	}
	
	void KlikNaDoleDugmeCeleb()
	{
	}
	
	void KlikNaDoleDugmeWorld()
	{
	}
	
	void KlikNaDoleDugmeInventory()
	{
	}
	
	void KlikNaDoleDugmeShop()
	{
	}
	
	void KlikNaDoleDugmeOff()
	{
	}
	
	void KlikNaDoleDugmeOn()
	{
	}
	


	/// <summary>
	/// Plays "Bounce2" from the start on press and arms the flag so that the release handler in
	/// Update plays "Bounce3" on the same transform.
	/// </summary>
	void KlikNaDoleDugmeMissions()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Missions;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	void KlikNaDoleDugmeLives()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Lives;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	void KlikNaDoleDugmePlusDijamanti()
	{
		pustena_animacija_dugmeta = true;
		// For the plus buttons the animation is on the first child, not on the collider transform
		// that the ray hits.
		transform_koji_se_animira = dugme_plus_dijamanti.GetChild(0);
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
		

	}
	
	void KlikNaDoleDugmePlusNovcici()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_plus_novcici.GetChild(0);
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	void KlikNaDoleDugmeSettings()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_settings;
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	/// <summary>
	/// Resets the tabs to the Weapon panel. OnEnable calls it.
	/// </summary>
	void AktivirajStaTrebaPocetak()
	{
		DeaktivirajSve();
		holder_Weapon.SetActive(true);
	}
	
	void DeaktivirajSve()
	{
		holder_Weapon.SetActive(false);
		holder_Celeb.SetActive(false);
		holder_World.SetActive(false);
		holder_Inventory.SetActive(false);
		holder_Shop.SetActive(false);
	}
	
	void UkljuciSettings()
	{
		Ekran_Settings.SetActive(true);
	}
		
	void Otvori_Inventar()
	{
		UkljuciInterfejs();
		KlikNaDugmeInventory();
	}
	
	void Pozovi_In_App_Fuel()
	{
	}
	/// <summary>
	/// The main-screen free button is shown here only after the tutorial has finished.
	/// </summary>
	void Prikazi_Free_Spins()
	{
		if(Tutorial.kraj_tutoriala)
		{
			dugme_free_na_glavnom_ekranu.SetActive(true);
		}
	}
	void Skloni_Free_Spins()
	{
		dugme_free_na_glavnom_ekranu.SetActive(false);
	}
	
	/// <summary>
	/// White marks the in-menu free button sprites as available. Posivi_Dugme_Free_U_Interfejsu
	/// sets them to grey and hides the main-screen button.
	/// </summary>
	void Prikazi_Dugme_Free_Coins()
	{
		Debug.Log ("prikazuje dugme free coins");
		
		dugme_free_na_glavnom_ekranu.SetActive(true);
		for(int i=0; i < Dugme_Free_U_Interfejsu.Length; i++)
		{
			Dugme_Free_U_Interfejsu[i].color = Color.white;
		}
		
	}
	
	void Skloni_Dugme_Free_Coins()
	{
		dugme_free_na_glavnom_ekranu.SetActive(false);
	}
	
	/// <summary>
	/// Hides the main-screen free button and greys all sprites in Dugme_Free_U_Interfejsu. An empty
	/// array only hides the button.
	/// </summary>
	void Posivi_Dugme_Free_U_Interfejsu()
	{
		dugme_free_na_glavnom_ekranu.SetActive(false);
		for(int i=0; i < Dugme_Free_U_Interfejsu.Length; i++)
		{
			Dugme_Free_U_Interfejsu[i].color = Color.grey;
		}
	
	}
	
}
