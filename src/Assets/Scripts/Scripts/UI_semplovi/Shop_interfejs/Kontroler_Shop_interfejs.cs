/*
 * Runs a horizontally scrolling shop screen: a tap on a registered object triggers the purchase,
 * video, or social action for its index, and a drag scrolls a strip of entries that glides with
 * momentum after release and springs back inside its limits. Update runs a press, drag and release
 * state machine over shared mouse and strip positions. Sredi_Shop lays out the optional
 * free-reward entries from PlayerPrefs flags and video availability and sets the scroll limits
 * from how many are shown. OnEnable grants any pending like or follow rewards, then rebuilds the
 * layout and writes store prices into the text meshes.
 */
using UnityEngine;
using System.Collections;

public class Kontroler_Shop_interfejs : MonoBehaviour {



	/// <summary>
	/// The index of an object in this array selects the action in the release switch; indices 42 to
	/// 55 also play a press animation.
	/// </summary>
	public Transform[] clickable_obj;
	/// <summary>
	/// The strip moved along its local x; Sredi_Shop shows, hides and places its children by fixed
	/// child index.
	/// </summary>
	public Transform obj_koji_se_pomera;

	/// <summary>
	/// Signed glide speed after release: the sign picks the direction and the magnitude adds to the
	/// per-frame MoveTowards step.
	/// </summary>
	private float brzina_kretanja;
	/// <summary>
	/// True from a press on a clickable object until release.
	/// </summary>
	private bool bool_prst_dole;
	/// <summary>
	/// True while the post-release glide and spring-back run; cleared once the strip settles inside
	/// its limits.
	/// </summary>
	private bool bool_prst_gore;
	/// <summary>
	/// Time.time of the last press, used for the 0.15 s tap window and the 0.12 s drag delay.
	/// </summary>
	private float vreme;
	private int temp_indeks_kliknutog_objekta;

	/// <summary>
	/// World-space mouse position at the press; the current position is updated only while
	/// dragging.
	/// </summary>
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	/// <summary>
	/// Strip position at the press; dragging adds the scaled mouse offset to this.
	/// </summary>
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	/// <summary>
	/// Glide target on x, set on release and by the spring-back.
	/// </summary>
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	
	public float korak = 3.51f;
	/// <summary>
	/// Sredi_Shop overwrites both limits, setting this to -38.6 and desno_kraj to the lower bound,
	/// so the strip's x is kept between desno_kraj and levo_kraj, with 2 units of overshoot
	/// allowed.
	/// </summary>
	public float levo_kraj = -10;
	public float desno_kraj = 10;
	/// <summary>
	/// Largest horizontal mouse travel, in world units, that still counts as a tap rather than a
	/// swipe.
	/// </summary>
	public float granica_za_klik = 0.5f;
	private Vector3 granica_pozicije;

	/// <summary>
	/// Multiplies the world-space mouse offset before it is applied to the strip's local x.
	/// </summary>
	public float glob_skala_objekta_koji_se_pomera = 1;

	/// <summary>
	/// Set by Sredi_Shop: scrolling is enabled only when three or more free entries are shown.
	/// </summary>
	private bool dozvoljen_swipe;
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;

	public GameObject Kontroler_zvuka;
	public EasyFontTextMesh[] tekstovi;
	public GameObject[] no_more_ads;

	public PoolBoy partikli_novcici;
	public Transform slicica_novcici;

	public PoolBoy partikli_dijamanti;
	public Transform slicica_dijamanti;

	public PoolBoy partikli_srca;
	public Transform slicica_srca;

	/// <summary>
	/// Seven slots 3.52 units apart; Sredi_Shop fills them in order, and it can show at most seven
	/// free entries, two for video and five from PlayerPrefs.
	/// </summary>
	private Vector3[] free_local_pozicije = new Vector3[]{
		new Vector3(38.27f, -1.9f, 0f),
		new Vector3(41.79f, -1.9f, 0f),
		new Vector3(45.31f, -1.9f, 0f),
		new Vector3(48.83f, -1.9f, 0f),
		new Vector3(52.35f, -1.9f, 0f),
		new Vector3(55.87f, -1.9f, 0f),
		new Vector3(59.39f, -1.9f, 0f)
	};

	/// <summary>
	/// Price labels; Upisi_Cene writes indices 0 to 10, so at least eleven are required.
	/// </summary>
	public EasyFontTextMesh[] cene_txt;

	/// <summary>
	/// Blocks like clicks during the one-second wait in Lajkk and Lajkk_2.
	/// </summary>
	private bool dozvoljen_klik_na_facebook_like = true;


	
	/// <summary>
	/// Copies the strip's start position into all three tracking vectors, then calls Proveri_Video;
	/// Sredi_Shop later reads ima_video to decide whether the two video entries appear.
	/// </summary>
	void Start () 
	{
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x,obj_koji_se_pomera.localPosition.y,obj_koji_se_pomera.localPosition.z);
		
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x,obj_koji_se_pomera.localPosition.y,obj_koji_se_pomera.localPosition.z);
		
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x,obj_koji_se_pomera.localPosition.y,obj_koji_se_pomera.localPosition.z);
		


		Debug.Log ("Kontroler_Shop_interfejs ---> void Start ()   Proveri_Video");

		Komunikacija.Sistem.Proveri_Video();
	}
	



	/// <summary>
	/// Each frame takes exactly one branch: a press, a release, a drag while the finger is down, or
	/// a glide after release.
	/// </summary>
	void Update () 
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			// Only a hit on an object listed in clickable_obj starts a press; taps on anything
			// else are ignored.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit))
			{
				for(int i=0;i<clickable_obj.Length;i++)
				{
					 if(hit.transform == clickable_obj[i])
					{
						bool_prst_dole = true;
						bool_prst_gore = false;	
						
						// The press time and index are kept so the release can check that it is a
						// quick tap on the same object.
						vreme = Time.time;
						
						temp_indeks_kliknutog_objekta = i;

						// Buttons 42 to 55 also get the Bounce2 press animation, which the release
						// replays as Bounce3.
						if(i>41 && i<56)
							{
								Klik_na_dole_na_dugme(clickable_obj[i]);
							}

							{
								// This block runs for every clickable hit, so a drag can start on
								// any listed object, including buttons.
								pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
								trenutna_pozicija_misa = pocetna_pozicija_misa;

								trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x,obj_koji_se_pomera.localPosition.y,obj_koji_se_pomera.localPosition.z);
								
								pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x,obj_koji_se_pomera.localPosition.y,obj_koji_se_pomera.localPosition.z);
							}
					}
				}
			}
			
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// The release animation plays even when the press turns into a drag.
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.animation["Bounce3"].time = 0;
				transform_koji_se_animira.animation.Play("Bounce3");
				
				pustena_animacija_dugmeta = false;
			}

			if(bool_prst_dole)
			{

				bool_prst_dole = false;
				bool_prst_gore = true;	

				
				bool kliknuto = false;

				// A tap needs a release within 0.15 s, a ray hitting the same object, and mouse
				// travel under granica_za_klik. Because the drag branch only updates the mouse
				// position after 0.12 s, the travel check covers at most the last 0.03 s of
				// dragging.
				if(Time.time - vreme < 0.15f)			
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
				
					if(Physics.Raycast(ray,out hit))
					{
						
						if(hit.transform == clickable_obj[temp_indeks_kliknutog_objekta]  &&  Mathf.Abs(pocetna_pozicija_misa.x - trenutna_pozicija_misa.x) < granica_za_klik ) 
						{
							kliknuto = true;
							
							
							// Each action case plays the button sound through SendMessage on the
							// sound controller before calling its wrapper.
							switch(temp_indeks_kliknutog_objekta)
							{
							case 0:
								{
									
								}break;
							case 1:
								{
									
								}break;
							case 2:
								{
									
								}break;
								
								
							case 3:
								{
									
								}break;
							case 4:
								{
								

									
									
								}break;
							case 5:
								{
									


								}break;
								
							
							case 6:
								{


										
								}break;
							case 7:
								{
									
									
									
								}break;
							case 8:
								{
									
								}break;
								
							
							case 9:
								{
									
								}break;
							case 10:
								{
									
								}break;
							case 11:
								{
									
								}break;
								
							
							case 12:
								{
								
									
								}break;
							case 13:
								{
									
									
								}break;
							case 14:
								{
						
									
								}break;
								
								
							case 15:
								{
									
									
								}break;
							case 16:
								{
									
								}break;
							case 17:
								{
									
									
								}break;
								
								
							case 18:
								{
									
								}break;
							case 19:
								{
								
									
								}break;
							case 20:
								{
								

								
								}break;
								
								
							case 21:
								{
									
								}break;
							case 22:
								{
									
									
								}break;
							case 23:
								{
									
									
								}break;
								
								
							case 24:
								{
									
								}break;
							case 25:
								{
									
									
								}break;
							case 26:
								{
								


								}break;
								
								
							case 27:
								{
									
								}break;
							case 28:
								{
									
									
								}break;
							case 29:
								{
									
									
								}break;
								
							
							case 30:
								{
									
								}break;
							case 31:
								{
									
									
								}break;
							case 32:
								{
								


								}break;
								
								
							case 33:
								{
									
								}break;
							case 34:
								{

									
									
								}break;
							case 35:
								{
									
									
								}break;
								
								
							case 36:
								{
									
								}break;
							case 37:
								{
									

								}break;
							case 38:
								{
								

								}break;
								
								
							case 39:
								{
									

								}break;
							case 40:
								{
								

								}break;
							case 41:
								{


								}break;
								
								
							case 42:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Double_Coins();
									
								}break;
							case 43:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Chest_of_Diamonds();
									
									
								}break;
							case 44:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Pile_of_Diamonds();
									
									
								}break;
								
								
							case 45:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Bag_of_Diamonds();
									
									
								}break;
							case 46:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Cup_of_Diamonds();
									
									
								}break;
							case 47:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Vault_of_Diamonds();
									
									
								}break;
								
								
							case 48:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Mountain_of_Coins();
									
									
								}break;
							case 49:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Stash_of_Coins();
									
									
								}break;
							case 50:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Heap_of_Coins();
									
									
								}break;
								
								
							case 51:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Hoard_of_Coins();
									
									
								}break;
							case 52:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Bank_of_Coins();
									
									
								}break;
							case 53:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Kupi_Hearts_of_Life();
									
									
								}break;


							case 54:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Odgledaj_Free_Video();
									


								}break;
							case 55:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									
									// Ignored while a like coroutine is still waiting, so repeated
									// taps cannot start another reward wait.
									if(dozvoljen_klik_na_facebook_like)
									{
										Lajkuj();
									}
								


								}break;
							case 56:
								{


								}break;
							case 57:
								{

									
								}break;
							case 58:
								{
								

								}break;
							case 59:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Tvitni();
									
								}break;
							case 60:
								{

								}break;
							case 61:
								{

									
								}break;
							case 62:
								{
									
								}break;

							case 63:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									// Same video path as case 54, but with video_coins set to
									// true.
									Odgledaj_Free_Video_Za_Coins();
									Debug.Log("dodato dugme free video za coins");
								}break;
							case 64:
								{
									
								}break;
							case 65:
								{
									
								}break;
							case 66:
								{
								
								}break;


							case 67:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Debug.Log("Lajk beat the dictators facebook page");
									
									if(dozvoljen_klik_na_facebook_like)
									{
										Lajkuj_2();
									}

								}break;
							case 68:
								{
									
								}break;
							case 69:
								{
									
								}break;
							case 70:
								{
									
								}break;

							case 71:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Klik_na_rusko_govno();
									Debug.Log("RUSKO GOVNO");

								}break;
							case 72:
								{
									
								}break;
							case 73:
								{
									
								}break;
							case 74:
								{
									
								}break;

							case 75:
								{
									Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
									Tvitni_2();
									Debug.Log("Tvit 2 tj zaprati na twitter");
									
								}break;
							}
						}
					}
				}

				if(!kliknuto)
				{
				}
				
				
				
				// After every release, with or without a tap, the glide is prepared: if the strip
				// is past either limit it springs back at speed ±1; otherwise speed comes from the
				// last frame's mouse motion.
				if(obj_koji_se_pomera.localPosition.x < desno_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
					brzina_kretanja = 1;
				}
				else if(obj_koji_se_pomera.localPosition.x > levo_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					brzina_kretanja = -1;
				}
				else
				{
					// Example: the mouse moved 0.5 world units since the last drag update and
					// deltaTime is 0.02, so speed = 0.1 × 0.5 / 0.02 = 2.5 and the target is x +
					// 0.625.
					brzina_kretanja = 0.1f * ((Camera.main.ScreenToWorldPoint(Input.mousePosition)).x - trenutna_pozicija_misa.x)/Time.deltaTime;
					krajnja_pozicija_objekta_koji_se_pomera.x = obj_koji_se_pomera.localPosition.x + 0.25f * brzina_kretanja;
				}
				
			}
		}
		else if(bool_prst_dole && dozvoljen_swipe)
		{
			// Dragging starts 0.12 s after the press, which gives short taps time to finish
			// without moving the strip.
			if(Time.time - vreme > 0.12F)
			{
				trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				
				float pomeraj = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
				
				
				// Example: a 2-unit mouse move with scale 1.5 shifts the strip 3 local units from
				// where it was at the press.
				pomeraj *= glob_skala_objekta_koji_se_pomera;
				
				trenutna_pozicija_objekta_koji_se_pomera.x = pomeraj + pocetna_pozicija_objekta_koji_se_pomera.x;
				
				
				// The strip follows the finger only while within 2 units past either limit; beyond
				// that it holds its last position.
				if(trenutna_pozicija_objekta_koji_se_pomera.x > desno_kraj -2 && trenutna_pozicija_objekta_koji_se_pomera.x < levo_kraj + 2)
				{
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				}
				
			}
		}
		else if(bool_prst_gore && dozvoljen_swipe)
		{
			// Speed loses 20% each frame, for example 2.5, then 2.0, then 1.6.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,0.2F);
			
			if(brzina_kretanja > 0)
			{
				// The step is 0.05 plus 5% of |speed|, so at speed 2.0 the strip moves at most
				// 0.15 units this frame.
				obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x,krajnja_pozicija_objekta_koji_se_pomera.y,krajnja_pozicija_objekta_koji_se_pomera.z), 0.05F +  brzina_kretanja*0.05F );
			}
			else if(brzina_kretanja < 0)
			{
				obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x,krajnja_pozicija_objekta_koji_se_pomera.y,krajnja_pozicija_objekta_koji_se_pomera.z), 0.05F -  brzina_kretanja*0.05F);
			}
			
			// Once the glide slows below 0.15, a strip past a limit gets a new spring-back target
			// at speed ±1; a strip inside the limits stops and the glide phase ends.
			if(Mathf.Abs(brzina_kretanja) < 0.15f)
			{
				if(obj_koji_se_pomera.localPosition.x < desno_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
					brzina_kretanja = 1;
				}
				else if(obj_koji_se_pomera.localPosition.x > levo_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					brzina_kretanja = -1;
				}
				else
				{
					brzina_kretanja = 0;
					bool_prst_gore = false; 
				}
			}
			
			
			// Hard clamp: an overshoot beyond 2 units is pulled back to the 2-unit edge and sent
			// toward the limit at half speed.
			if(obj_koji_se_pomera.localPosition.x > (levo_kraj + 2))
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = (levo_kraj + 2);
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
				brzina_kretanja = (-0.5f);
			}
			else if(obj_koji_se_pomera.localPosition.x < (desno_kraj - 2))
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = (desno_kraj - 2);
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
				brzina_kretanja = 0.5f;
			}
		}
	}

	/// <summary>
	/// Plays Bounce2 from its start and remembers the button so the next release can play Bounce3
	/// on it.
	/// </summary>
	void Klik_na_dole_na_dugme(Transform dugme)
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
		
		transform_koji_se_animira.animation["Bounce2"].time = 0;
		transform_koji_se_animira.animation.Play("Bounce2");
		                               
	}



	/// <summary>
	/// Unity stops coroutines when an object is deactivated, so a like whose one-second wait never
	/// finished still has its flag set with no reward; these checks grant it once, and the second
	/// flag stops it being granted twice.
	/// </summary>
	void OnEnable()
	{
		if(PlayerPrefs.GetInt ("korutina_lajkk", 0) == 1 && PlayerPrefs.GetInt ("lajkovao", 0) == 0)
		{
			PlayerPrefs.SetInt ("lajkovao", 1);
			Komunikacija.Sistem.Dodaj_Dijamante(Komunikacija.Sistem.dijamanti_za_lajk);
			
			Sredi_Shop();
		}

		if(PlayerPrefs.GetInt ("korutina_lajkk_2", 0) == 1 && PlayerPrefs.GetInt("lajkovao_2", 0) == 0)
		{
			PlayerPrefs.SetInt ("lajkovao_2", 1);
			Komunikacija.Sistem.Dodaj_Dijamante(Komunikacija.Sistem.dijamanti_za_lajk);
			
			Sredi_Shop();
		}


		if(PlayerPrefs.GetInt ("zapratio_rusko_govno_korutina", 0) == 1 && PlayerPrefs.GetInt ("zapratio_rusko_govno", 0) == 0)
		{
			PlayerPrefs.SetInt ("zapratio_rusko_govno", 1);
			Komunikacija.Sistem.Dodaj_Dijamante(Komunikacija.Sistem.dijamanti_za_rusko_govno);
			
			Sredi_Shop();
		}





		// Always rebuilt here, even when none of the rewards above was granted, so the layout
		// matches the current flags.
		Sredi_Shop();
		
		// The shop always opens scrolled to the levo_kraj end that Sredi_Shop just set.
		obj_koji_se_pomera.transform.localPosition = new Vector3(levo_kraj,obj_koji_se_pomera.transform.localPosition.y, obj_koji_se_pomera.transform.localPosition.z);
		
		Upisi_Cene();
		
		OsveziTekstove();
	}
	
	/// <summary>
	/// When the other four social rewards are all done, the rusko_govno flag is set, which hides
	/// child 18 on the next layout without calling Dodaj_Dijamante.
	/// </summary>
	void OnDisable()
	{
		if(PlayerPrefs.GetInt("lajkovao", 0) == 1 && PlayerPrefs.GetInt("tvitovao", 0) == 1 && PlayerPrefs.GetInt("lajkovao_2", 0) == 1 && 
		   PlayerPrefs.GetInt("zapratio", 0) == 1)
		{
			PlayerPrefs.SetInt("zapratio_rusko_govno", 1);
		}
	}
	
	/// <summary>
	/// Rebuilds each text mesh so its displayed text is current.
	/// </summary>
	void OsveziTekstove()
	{
		for(int i=0;i<tekstovi.Length;i++)
		{
			tekstovi[i].RefreshMeshEditor();
		}
	}
	
	void Sredi_Cene()
	{
		
	}
	
	/// <summary>
	/// Hides children 0 to 10, then places each free entry that still applies into the next slot of
	/// free_local_pozicije, and uses the count to set the right limit and whether swiping is
	/// allowed. It resets the strip's position and finally syncs the ad-related objects.
	/// </summary>
	void Sredi_Shop()
	{	
		int indeks_pozicije = 0;

		levo_kraj = -38.6f;

		//Prvo ih sve zakljuci
		for(int i=0;i<11;i++)
		{
			// Child 11 is not touched by this loop.
			obj_koji_se_pomera.transform.GetChild(i).gameObject.SetActive(false);
		}


		// Children 12 and 15 are the video entries and take two slots together or none.
		if(Komunikacija.Sistem.ima_video)
		{
			obj_koji_se_pomera.GetChild (12).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (12).gameObject.SetActive(true);
			indeks_pozicije++;

			obj_koji_se_pomera.GetChild (15).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (15).gameObject.SetActive(true);
			indeks_pozicije++;
		}
		else
		{
			obj_koji_se_pomera.GetChild (12).gameObject.SetActive(false);
			obj_koji_se_pomera.GetChild (15).gameObject.SetActive(false);
		}

		// A social entry is shown only until its PlayerPrefs flag is 1; each shown entry takes the
		// next free slot.
		if(PlayerPrefs.GetInt("lajkovao", 0) == 0)
		{
			obj_koji_se_pomera.GetChild (13).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (13).gameObject.SetActive(true);
			indeks_pozicije++;
		}
		else
		{
			obj_koji_se_pomera.GetChild (13).gameObject.SetActive(false);
		}

		if(PlayerPrefs.GetInt("tvitovao", 0) == 0)
		{
			obj_koji_se_pomera.GetChild (14).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (14).gameObject.SetActive(true);
			indeks_pozicije++;
		}
		else
		{
			obj_koji_se_pomera.GetChild (14).gameObject.SetActive(false);
		}



		if(PlayerPrefs.GetInt("lajkovao_2", 0) == 0)
		{
			obj_koji_se_pomera.GetChild (16).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (16).gameObject.SetActive(true);
			indeks_pozicije++;
		}
		else
		{
			obj_koji_se_pomera.GetChild (16).gameObject.SetActive(false);
		}

		if(PlayerPrefs.GetInt("zapratio", 0) == 0)
		{
			obj_koji_se_pomera.GetChild (17).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (17).gameObject.SetActive(true);
			indeks_pozicije++;
		}
		else
		{
			obj_koji_se_pomera.GetChild (17).gameObject.SetActive(false);
		}


		if(PlayerPrefs.GetInt("zapratio_rusko_govno", 0) == 0)
		{
			obj_koji_se_pomera.GetChild (18).localPosition = free_local_pozicije[indeks_pozicije];
			obj_koji_se_pomera.GetChild (18).gameObject.SetActive(true);
			indeks_pozicije++;
		}
		else
		{
			obj_koji_se_pomera.GetChild (18).gameObject.SetActive(false);
		}


		// Example: five entries shown gives desno_kraj = -48.5, so the strip scrolls over 9.9
		// units from -38.6; with zero to two entries desno_kraj stays above -38.6 and swiping is
		// disabled.
		switch(indeks_pozicije)
		{
		case 0:
			{
				desno_kraj = -30.92f;
				dozvoljen_swipe = false;

			}break;
		case 1:
			{
				desno_kraj = -30.92f - 3.51f;
				dozvoljen_swipe = false;

			}break;
		case 2:
			{
				desno_kraj = -30.92f - 3.51f - 3.51f;
				dozvoljen_swipe = false;

			}break;
		case 3:
			{
				desno_kraj = -41.46f;
				dozvoljen_swipe = true;

			}break;
		case 4:
			{
				desno_kraj = -44.98f;
				dozvoljen_swipe = true;

			}break;
		case 5:
			{
				desno_kraj = -48.5f;
				dozvoljen_swipe = true;

			}break;
		case 6:
			{
				desno_kraj = -52.02f;
				dozvoljen_swipe = true;

			}break;
		case 7:
			{
				desno_kraj = -55.54f;
				dozvoljen_swipe = true;
				
			}break;
		}
		

		// With a scrollable range, a strip outside it is reset to levo_kraj; without one, it is
		// always placed at levo_kraj.
		if(levo_kraj > desno_kraj)
		{
			if(obj_koji_se_pomera.transform.localPosition.x > levo_kraj)
			{
				obj_koji_se_pomera.transform.localPosition = new Vector3(levo_kraj,obj_koji_se_pomera.transform.localPosition.y, obj_koji_se_pomera.transform.localPosition.z);
			}
			else if(obj_koji_se_pomera.transform.localPosition.x < desno_kraj)
			{
				obj_koji_se_pomera.transform.localPosition = new Vector3(levo_kraj,obj_koji_se_pomera.transform.localPosition.y, obj_koji_se_pomera.transform.localPosition.z);
			}
		}
		else
		{
			obj_koji_se_pomera.transform.localPosition = new Vector3(levo_kraj,obj_koji_se_pomera.transform.localPosition.y, obj_koji_se_pomera.transform.localPosition.z);
		}

		//Na kraju proveri da li treba da sakrije dugmice koji vode ka
		//odgledavanju reklama
		Proveri_Ads();
	}

	/// <summary>
	/// These wrappers forward each purchase to the matching method on Komunikacija.Sistem.
	/// </summary>
	void Kupi_Double_Coins()
	{
		Komunikacija.Sistem.Kupi_Double_Coins();
	}

	void Kupi_Chest_of_Diamonds()
	{
		Komunikacija.Sistem.Kupi_Chest_of_Diamonds();
	}

	void Kupi_Pile_of_Diamonds()
	{
		Komunikacija.Sistem.Kupi_Pile_of_Diamonds();
	}
	
	void Kupi_Bag_of_Diamonds()
	{
		Komunikacija.Sistem.Kupi_Bag_of_Diamonds();
	}

	void Kupi_Cup_of_Diamonds()
	{
		Komunikacija.Sistem.Kupi_Cup_of_Diamonds();
	}

	void Kupi_Vault_of_Diamonds()
	{
		Komunikacija.Sistem.Kupi_Vault_of_Diamonds();
	}

	void Kupi_Mountain_of_Coins()
	{
		Komunikacija.Sistem.Kupi_Mountain_of_Coins();
	}
	
	void Kupi_Stash_of_Coins()
	{
		Komunikacija.Sistem.Kupi_Stash_of_Coins();
	}
	
	void Kupi_Heap_of_Coins()
	{
		Komunikacija.Sistem.Kupi_Heap_of_Coins();
	}

	void Kupi_Hoard_of_Coins()
	{
		Komunikacija.Sistem.Kupi_Hoard_of_Coins();
	}

	void Kupi_Bank_of_Coins()
	{
		Komunikacija.Sistem.Kupi_Bank_of_Coins();
	}
	
	void Kupi_Hearts_of_Life()
	{
		Komunikacija.Sistem.Kupi_Hearts_of_Life();
	}

	/// <summary>
	/// video_coins is set before each Video_Reklame call; the two video buttons differ only in this
	/// flag.
	/// </summary>
	void Odgledaj_Free_Video()
	{
		Komunikacija.Sistem.video_coins = false;
		Komunikacija.Sistem.Video_Reklame();
	}

	void Odgledaj_Free_Video_Za_Coins()
	{
		Debug.Log("odgledaj free video za coins");
		Komunikacija.Sistem.video_coins = true;
		Komunikacija.Sistem.Video_Reklame();
	}

	void Lajkuj()
	{
		Komunikacija.Sistem.Lajkuj();
	}

	void Lajkuj_2()
	{
		Komunikacija.Sistem.Lajkuj_2();
	}
	
	void Tvitni()
	{
		Komunikacija.Sistem.Tvitni();
	}

	void Tvitni_2()
	{
		Komunikacija.Sistem.Tvitni_Zaprati();
	}

	/// <summary>
	/// Locks the like button, stores the pending flag that OnEnable checks, and starts the delayed
	/// reward.
	/// </summary>
	void Lajkovao()
	{
		dozvoljen_klik_na_facebook_like = false;
		PlayerPrefs.SetInt("korutina_lajkk", 1);
		StartCoroutine("Lajkk");
	}
	void Lajkovao_2()
	{
		dozvoljen_klik_na_facebook_like = false;
		PlayerPrefs.SetInt("korutina_lajkk_2", 1);
		StartCoroutine("Lajkk_2");
	}

	/// <summary>
	/// After one second it unlocks the button and grants dijamanti_za_lajk once, guarded by the
	/// lajkovao flag, then rebuilds the layout to hide the entry.
	/// </summary>
	IEnumerator Lajkk()
	{
		yield return new WaitForSeconds(1);
		dozvoljen_klik_na_facebook_like = true;
		
		if(PlayerPrefs.GetInt ("lajkovao", 0) == 0)
		{
			PlayerPrefs.SetInt ("lajkovao", 1);
			Komunikacija.Sistem.Dodaj_Dijamante(Komunikacija.Sistem.dijamanti_za_lajk);
			
			Sredi_Shop();
		}
		
	}

	IEnumerator Lajkk_2()
	{
		yield return new WaitForSeconds(1);
		dozvoljen_klik_na_facebook_like = true;
		
		if(PlayerPrefs.GetInt ("lajkovao_2", 0) == 0)
		{
			PlayerPrefs.SetInt ("lajkovao_2", 1);
			Komunikacija.Sistem.Dodaj_Dijamante(Komunikacija.Sistem.dijamanti_za_lajk);
			
			Sredi_Shop();
		}
		
	}
	
	void Klik_na_rusko_govno()
	{
		Komunikacija.Sistem.Rusko_Govno();
	}


	/// <summary>
	/// The key velika_kupovina defaults to 0, so these objects stay visible until it is set to 1.
	/// </summary>
	void Proveri_Ads()
	{
		if(PlayerPrefs.GetInt("velika_kupovina") == 1)
		{
			for(int i=0;i<no_more_ads.Length;i++)
			{
				no_more_ads[i].SetActive(false);
			}
		}
		else
		{
			for(int i=0;i<no_more_ads.Length;i++)
			{
				no_more_ads[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Plays the coin sound and starts the staggered particle bursts.
	/// </summary>
	void Efekat_Novcici()
	{
		Kontroler_zvuka.SendMessage("Pusti_10_Novcic_Zvukova");
		StartCoroutine("Efekti_Novcici");
	}
	
	/// <summary>
	/// Five bursts at the coin icon's corners and centre, 0.07 s apart, about 0.28 s in total.
	/// </summary>
	IEnumerator Efekti_Novcici()
	{
		partikli_novcici.Aktiviraj(slicica_novcici.transform.position + new Vector3(1,1,0));
		yield return new WaitForSeconds(0.07f);

		partikli_novcici.Aktiviraj(slicica_novcici.transform.position + new Vector3(-1,1,0));
		yield return new WaitForSeconds(0.07f);

		partikli_novcici.Aktiviraj(slicica_novcici.transform.position + new Vector3(1,-1,0));
		yield return new WaitForSeconds(0.07f);

		partikli_novcici.Aktiviraj(slicica_novcici.transform.position + new Vector3(-1,-1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_novcici.Aktiviraj(slicica_novcici.transform.position + new Vector3(0,0,0));
	}

	void Efekat_Dijamanti()
	{
		Kontroler_zvuka.SendMessage("Pusti_10_Dijamant_Zvukova");
		StartCoroutine("Efekti_Dijamanti");
	}

	IEnumerator Efekti_Dijamanti()
	{
		partikli_dijamanti.Aktiviraj(slicica_dijamanti.transform.position + new Vector3(1,1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_dijamanti.Aktiviraj(slicica_dijamanti.transform.position + new Vector3(-1,1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_dijamanti.Aktiviraj(slicica_dijamanti.transform.position + new Vector3(1,-1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_dijamanti.Aktiviraj(slicica_dijamanti.transform.position + new Vector3(-1,-1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_dijamanti.Aktiviraj(slicica_dijamanti.transform.position + new Vector3(0,0,0));
	}

	void Efekat_Srca()
	{
		Kontroler_zvuka.SendMessage("Pusti_10_Srce_Zvukova");
		StartCoroutine("Efekti_Srca");
	}

	/// <summary>
	/// Heart bursts sit one to two units above the icon rather than around it.
	/// </summary>
	IEnumerator Efekti_Srca()
	{
		partikli_srca.Aktiviraj(slicica_srca.transform.position + new Vector3(1,2,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_srca.Aktiviraj(slicica_srca.transform.position + new Vector3(-1,2,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_srca.Aktiviraj(slicica_srca.transform.position + new Vector3(1,1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_srca.Aktiviraj(slicica_srca.transform.position + new Vector3(-1,1,0));
		yield return new WaitForSeconds(0.07f);
		
		partikli_srca.Aktiviraj(slicica_srca.transform.position + new Vector3(0,1.5f,0));
	}
	
	/// <summary>
	/// Writes prices only after the store prices have been saved, which is marked by the
	/// uhvacene_cene key; otherwise the labels keep their current text.
	/// </summary>
	public void Upisi_Cene()
	{
		Debug.Log ("Kontroler Shop : Upisi_Cene()");

		if(PlayerPrefs.HasKey ("uhvacene_cene"))
		{
			Debug.Log ("Kontroler Shop : upisuje cene ...");

			cene_txt[0].Text = PlayerPrefs.GetString ("store_cena_double");
		

			cene_txt[1].Text = PlayerPrefs.GetString ("store_cena_1");
			cene_txt[2].Text = PlayerPrefs.GetString ("store_cena_2");
			cene_txt[3].Text = PlayerPrefs.GetString ("store_cena_3");
			cene_txt[4].Text = PlayerPrefs.GetString ("store_cena_4");
			cene_txt[5].Text = PlayerPrefs.GetString ("store_cena_5");
			
			// Labels 6 to 10 reuse the same five price keys as labels 1 to 5.
			cene_txt[6].Text = PlayerPrefs.GetString ("store_cena_1");
			cene_txt[7].Text = PlayerPrefs.GetString ("store_cena_2");
			cene_txt[8].Text = PlayerPrefs.GetString ("store_cena_3");
			cene_txt[9].Text = PlayerPrefs.GetString ("store_cena_4");
			cene_txt[10].Text = PlayerPrefs.GetString ("store_cena_5");

			for(int i=0;i<cene_txt.Length;i++)
			{
				cene_txt[i].RefreshMeshEditor();
			}
		
		}
		else
		{
			Debug.Log ("Kontroler Shop : upisuje cene ... ELSEEEEE");
		}
	}
	

	
	
}
