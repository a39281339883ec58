/*
 * Runs a vertically scrolling background-selection panel that is dragged with the mouse or a touch
 * and holds clickable tiles. On enable it loads the unlocked-background flags from PlayerPrefs,
 * shows a pin or a cloud for each background, and picks the drag ceiling from
 * SrediInterfejs.varijanta_ratio. Update moves through three phases. A press on a tile records the
 * start state. A hold longer than 0.12 s drags the panel. A release either acts as a tap, which
 * activates a background or tries to buy one, or starts a glide that bounces back into range. A
 * purchase costs coins, is saved, plays a Animacija coroutine and then activates the new
 * background.
 */
using UnityEngine;
using System.Collections;

public class Kontroler_World_interfejs : MonoBehaviour {

	public GameObject Kontroler_Glavni_Interfejs;
	public GameObject KontrolerHealth;
	public GameObject Misije_Glavna;
	/// <summary>
	/// Only the length of this array is used: a tapped tile index below it activates the background
	/// with that same index, and any higher index except the last tile tries a purchase.
	/// </summary>
	public int[] niz_indekasa_dugmica;
	/// <summary>
	/// Raycast targets; the position of the hit transform in this array is the tile index that
	/// drives every tap action.
	/// </summary>
	public Transform[] clickable_obj;
	public float korak = 1.6f;
	/// <summary>
	/// Exclusive lower bound for the panel's local y while dragging; a drag position at or below it
	/// is not applied.
	/// </summary>
	public float dno = 8f;
	/// <summary>
	/// Largest vertical world-space mouse movement between press and release that still counts as a
	/// tap.
	/// </summary>
	public float granica_za_klik = 0.5f;
	public Transform obj_koji_se_pomera;
	/// <summary>
	/// Multiplies the world-space mouse delta before it is added to the panel's start y.
	/// </summary>
	public float glob_skala_objekta_koji_se_pomera = 1f;
	public GameObject obj_menjaj_pozadine;
	public int broj_redova_oruzja = 5;
	/// <summary>
	/// Rest limits indexed by varijanta_ratio - 1 (ratio 5 uses index 4, and any value other than 2
	/// to 5 uses index 0); a glide or fling that ends above the limit is pulled back to it.
	/// </summary>
	private float[] niz1 = new float[]{2.37f, 1.91f, 1.62f, 1.0f, 0.0f};
	/// <summary>
	/// Hard ceilings with the same indexing; while gliding, a panel above one is snapped onto it at
	/// once.
	/// </summary>
	private float[] niz2 = new float[]{2.37f, 1.91f, 1.62f, 1.0f, 0.0f};
	/// <summary>
	/// Exclusive upper bound for the dragged y, set in OnEnable from vrhovi by the same ratio
	/// mapping.
	/// </summary>
	public float vrh;
	private float[] vrhovi = new float[]{2.37f, 1.91f, 1.62f, 1.0f, 0.0f};
	/// <summary>
	/// Signed glide speed: its sign only chooses the branch in the glide phase, because both
	/// branches step by the same magnitude, and zero stops the movement.
	/// </summary>
	private float brzina_kretanja;
	////****************************************************////
	private bool bool_prst_dole;
	/// <summary>
	/// True while the panel glides or springs back after a release; cleared once it rests inside
	/// its limits.
	/// </summary>
	private bool bool_prst_gore;
	/// <summary>
	/// Time.time of the press, used for the 0.12 s drag delay and the 0.15 s tap window.
	/// </summary>
	private float vreme;
	private int temp_indeks_kliknutog_objekta;
	/// <summary>
	/// World-space mouse positions at the press and at the latest drag sample.
	/// </summary>
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	
	/// <summary>
	/// Panel local positions: at the press, the computed drag position, and the glide target; only
	/// y changes after a press, and x and z come from the panel.
	/// </summary>
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;
	////****************************************************////
	public GameObject bez_maska_dole;
	////****************************************************////
	private bool zabranjen_skrol_zbog_ratio_4_3;
	/// <summary>
	/// Indexed by background, like otkljucane_pozadine, whose length drives the loop that shows
	/// pins and clouds.
	/// </summary>
	public GameObject[] niz_pinova;
	public GameObject[] niz_oblacica;
	
	/// <summary>
	/// Unlock flag per background, saved under "otkljucane_pozadine"; after the first run, the
	/// stored array replaces this inspector value.
	/// </summary>
	public bool[] otkljucane_pozadine = new bool[5];
	
	public PoolBoy Efekat_za_otkljucavanje;
	public GameObject Kontroler_zvuka;
	
	/// <summary>
	/// Name per background index, used only in the purchase event.
	/// </summary>
	public string[] imena_pozadina;
	
	/// <summary>
	/// Starts all three vectors from the panel's current local position, so the glide target keeps
	/// the panel's own x and z.
	/// </summary>
	void Start () {
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
	}
	
	/// <summary>
	/// Hides bez_maska_dole while this screen is active (OnDisable shows it again), then loads the
	/// unlock state. Ratio mapping: 5 gives vrhovi[4] with scrolling off, 4 gives 1.0, 3 gives
	/// 1.62, 2 gives 1.91, and any other value gives 2.37.
	/// </summary>
	void OnEnable() {
		bez_maska_dole.SetActive(false);
		
		Inicijalizuj_Sve();
		
		if(SrediInterfejs.varijanta_ratio == 5) {
			zabranjen_skrol_zbog_ratio_4_3 = true;
			vrh = vrhovi[4];
		} else if(SrediInterfejs.varijanta_ratio == 4) {
			zabranjen_skrol_zbog_ratio_4_3 = false;
			vrh = vrhovi[3];
		} else if(SrediInterfejs.varijanta_ratio == 3) {
			zabranjen_skrol_zbog_ratio_4_3 = false;
			vrh = vrhovi[2];
		} else if(SrediInterfejs.varijanta_ratio == 2) {
			zabranjen_skrol_zbog_ratio_4_3 = false;
			vrh = vrhovi[1];
		} else {
			zabranjen_skrol_zbog_ratio_4_3 = false;
			vrh = vrhovi[0];
		}
	}
	
	void OnDisable() {
		bez_maska_dole.SetActive(true);
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			// Casts from the main camera through the cursor; the loop does not break, so if a
			// transform appears twice the last index wins.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)) {
				for(int i = 0; i < clickable_obj.Length; i++) {
					if(hit.transform == clickable_obj[i]) {
						
						bool_prst_dole = true;
						bool_prst_gore = false;
						vreme = Time.time;
						temp_indeks_kliknutog_objekta = i;
	
						// Converted to world space so the drag delta is in the same units as the
						// panel movement.
						pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						trenutna_pozicija_misa = pocetna_pozicija_misa;
	
						trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
						pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
					}
				}
			}
		}
		////******************************************************////
		
		else if(Input.GetMouseButtonUp(0)) {
			// Only a release that follows a press on a tile does anything.
			if(bool_prst_dole) {
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				// A tap needs a release within 0.15 s. Because dragging starts only after 0.12 s,
				// a release before that compares the press point with itself and always passes the
				// movement check.
				if(Time.time - vreme < 0.15f) {
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
					
					// The release must also land on the same tile that was pressed.
					if(Physics.Raycast(ray,out hit) && hit.transform == clickable_obj[temp_indeks_kliknutog_objekta] && Mathf.Abs(pocetna_pozicija_misa.y-trenutna_pozicija_misa.y) < granica_za_klik) {
						if(temp_indeks_kliknutog_objekta < niz_indekasa_dugmica.Length) {
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							AktivirajPozadinu(temp_indeks_kliknutog_objekta);
						} else if(temp_indeks_kliknutog_objekta != clickable_obj.Length - 1) {
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							Probaj_Kupovinu(temp_indeks_kliknutog_objekta);
						}
					}
				}
				////////////////////////////////////////////////
				
				if(!zabranjen_skrol_zbog_ratio_4_3) {
					if(obj_koji_se_pomera.localPosition.y < 0) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 0.0f;
						brzina_kretanja = 3.0f;
					} else if(SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
						brzina_kretanja = -3.0f;
					} else if(SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
						brzina_kretanja = -3.0f;
					} else if(SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
						brzina_kretanja = -3.0f;
					} else if(SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
						brzina_kretanja = -3.0f;
					} else if(obj_koji_se_pomera.localPosition.y > niz1[0]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
						brzina_kretanja = -3.0f;
					} else {
						brzina_kretanja = 0.1f * (Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y) / Time.deltaTime;
						krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f * brzina_kretanja;
					}
				}
				
				////////////////////////////////////////////////
			}
		} else if(bool_prst_dole && Time.time - vreme > 0.12f) {
			if(!zabranjen_skrol_zbog_ratio_4_3) {
				trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	
				float razlika = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
				razlika *= glob_skala_objekta_koji_se_pomera;
				trenutna_pozicija_objekta_koji_se_pomera.y = razlika + pocetna_pozicija_objekta_koji_se_pomera.y;
				
				if(trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh) {
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				}
			}
		} else if(bool_prst_gore) {
			if(!zabranjen_skrol_zbog_ratio_4_3) {
				// Speed decays 20% toward zero each frame, for example 1.0, 0.8, 0.64; from 1.0 it
				// drops below 0.15 after 9 frames.
				brzina_kretanja = Mathf.Lerp(brzina_kretanja,0.0f,0.2f);
				if(brzina_kretanja > 0) {
					// Each frame steps toward the target by 0.05 + |speed| * 0.05, so faster
					// flings cover more distance per frame.
					obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition,new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x,krajnja_pozicija_objekta_koji_se_pomera.y,krajnja_pozicija_objekta_koji_se_pomera.z),0.05f + brzina_kretanja * 0.05f);
				} else if(brzina_kretanja < 0) {
					obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition,new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x,krajnja_pozicija_objekta_koji_se_pomera.y,krajnja_pozicija_objekta_koji_se_pomera.z),0.05f - brzina_kretanja * 0.05f);
				}
				
				// Once the speed has died down, the bounds are checked again: out of range starts
				// a spring with a fresh speed, and in range ends the glide.
				if(Mathf.Abs(brzina_kretanja) < 0.15f) {
					if(obj_koji_se_pomera.localPosition.y < 0) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 0.0f;
						brzina_kretanja = 3.0f;
					} else if(SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
						brzina_kretanja = -5.0f;
					} else if(SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
						brzina_kretanja = -5.0f;
					} else if(SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
						brzina_kretanja = -5.0f;
					} else if(SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
						brzina_kretanja = -5.0f;
					} else if(obj_koji_se_pomera.localPosition.y > niz1[0]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
						brzina_kretanja = -5.0f;
					} else {
						brzina_kretanja = 0.0f;
						bool_prst_gore = false;
					}
				}
	
				// Hard clamp on every glide frame. It writes the whole trenutna vector, so x and z
				// return to the values captured at the press, and it then springs toward the
				// softer niz1 limit.
				if(obj_koji_se_pomera.localPosition.y < 0) {
					trenutna_pozicija_objekta_koji_se_pomera.y = 0.0f;
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					
					krajnja_pozicija_objekta_koji_se_pomera.y = 0.0f;
					brzina_kretanja = 5.0f;
				} else if(SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz2[4]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[4];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
					brzina_kretanja = -5.0f;
				} else if(SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz2[3]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[3];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
					brzina_kretanja = -5.0f;
				} else if(SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz2[2]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[2];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
					brzina_kretanja = -5.0f;
				} else if(SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz2[1]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[1];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
					brzina_kretanja = -5.0f;
				} else if(obj_koji_se_pomera.localPosition.y > niz2[0]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[0];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
					brzina_kretanja = -5.0f;
				}
			}
		}
	}	
	
	
		
	/// <summary>
	/// On the first run it stores an initialization key and the default flags; on later runs it
	/// loads the stored flags. Each background shows a pin if unlocked and a cloud if locked. The
	/// saved "pozadina" value is read as 1-based (a stored 3 highlights index 2), and with no saved
	/// value index 2 is highlighted. A highlighted pin gets its animation on, child 1 shown and
	/// child 0 hidden; the other pins get their animation rewound and turned off.
	/// </summary>
	private void Inicijalizuj_Sve() {
		if(!PlayerPrefs.HasKey("Inicijalizovan_world")) {
			PlayerPrefs.SetInt("Inicijalizovan_world",1);
			PlayerPrefsX.SetBoolArray("otkljucane_pozadine",otkljucane_pozadine);
		} else {
			otkljucane_pozadine = PlayerPrefsX.GetBoolArray("otkljucane_pozadine");
		}
		
		for(int i=0; i<otkljucane_pozadine.Length; i++) {
			if(otkljucane_pozadine[i] == true) {
				niz_oblacica[i].SetActive(false);
				niz_pinova[i].SetActive(true);
			} else {
				niz_oblacica[i].SetActive(true);
				niz_pinova[i].SetActive(false);
			}
			
			if(!PlayerPrefs.HasKey("pozadina")) {
				if(i == 2)
				{
					niz_pinova[i].transform.animation.enabled = true;
					niz_pinova[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					niz_pinova[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					niz_pinova[i].transform.animation.enabled = false;
					niz_pinova[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
					niz_pinova[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);	
				}
			} else if(i == PlayerPrefs.GetInt("pozadina") - 1) {
				niz_pinova[i].transform.animation["Anim_pin_poz_"+(i+1).ToString()].layer = 10;
				niz_pinova[i].transform.animation.enabled = true;
				niz_pinova[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
				niz_pinova[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
			} else {
				niz_pinova[i].transform.animation["Anim_pin_poz_"+(i+1).ToString()].time = 0.0f;
				niz_pinova[i].transform.animation.enabled = false;
				niz_pinova[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
				niz_pinova[i].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			}
		}
	}
	
	
	/// <summary>
	/// Sends the 1-based number to obj_menjaj_pozadine, reports mission 57 for index 3, and then
	/// closes the interface.
	/// </summary>
	private void AktivirajPozadinu(int indeks_pozadine) {
		obj_menjaj_pozadine.SendMessage("PromeniPozadinu",indeks_pozadine + 1);
		if(indeks_pozadine == 3) {
			Misije_Glavna.SendMessage("Misija_I_rb_57",1);
		}
		
		Kontroler_Glavni_Interfejs.SendMessage("IskljuciInterfejs");
	}
	
	/// <summary>
	/// The price is a fixed 5000 coins, and the balance defaults to 1000 when no count is stored.
	/// Tile index i unlocks background i - 5, so tile 5 unlocks background 0. Example: 6200 coins
	/// leaves 1200. After saving, it reports mission progress, checks whether every background is
	/// now unlocked, and starts the unlock animation; with too few coins it opens the shop.
	/// </summary>
	private void Probaj_Kupovinu(int indeks_kliknutog_objekta) {
		int koliko_kosta = 5000;
		int br_novcica = PlayerPrefs.GetInt("br_novcica",1000);
		
		if(br_novcica >= koliko_kosta)
		{
			br_novcica -= koliko_kosta;
			PlayerPrefs.SetInt("br_novcica",br_novcica);
			KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
			
			otkljucane_pozadine[indeks_kliknutog_objekta - 5] = true;
			PlayerPrefsX.SetBoolArray("otkljucane_pozadine",otkljucane_pozadine);
			
			Misije_Glavna.SendMessage("Misija_I_rb_75",1);
			
			bool bool_svi_true = true;
			for(int i=0; i<otkljucane_pozadine.Length; i++) {
				if(otkljucane_pozadine[i] == false) {
					bool_svi_true = false;
				}
			}
			
			if(bool_svi_true) {
				Misije_Glavna.SendMessage("Ispunjena_75");
			}
			
			StartCoroutine("Animacija",indeks_kliknutog_objekta);
			Prijavi_Flurry_Event(indeks_kliknutog_objekta - 5);
		}
		else
		{
			OtvoriShop();
		}
	}
	
	
	/// <summary>
	/// Stops the highlight on the current background (saved "pozadina" defaults to 3, which is
	/// index 2) and plays the cloud's parent animation. After 0.5 s it spawns particles at the new
	/// pin, and after another 0.7 s it hides the cloud and activates the new background.
	/// </summary>
	private IEnumerator Animacija(int indeks_kliknutog_objekta) {
		niz_pinova[PlayerPrefs.GetInt("pozadina", 3) - 1].transform.animation
			["Anim_pin_poz_"+PlayerPrefs.GetInt("pozadina", 3).ToString()].time = 0.0f;
		
		niz_pinova[PlayerPrefs.GetInt("pozadina", 3) - 1].transform.animation.enabled = false;
		
		niz_oblacica[indeks_kliknutog_objekta - 5].transform.parent.animation.Play();
    	
		yield return new WaitForSeconds(0.5f);
		
		PustiPartikle((niz_pinova[indeks_kliknutog_objekta - 5].transform.GetChild(0)).transform.position);
		
		yield return new WaitForSeconds(0.7f);
		
		niz_oblacica[indeks_kliknutog_objekta - 5].SetActive(false);
		
		AktivirajPozadinu(indeks_kliknutog_objekta - 5);
	}
	
	
	private void PustiPartikle(Vector3 pozicija) {
		Efekat_za_otkljucavanje.Aktiviraj(pozicija);
	}
	
	/// <summary>
	/// Asks the main interface to act as if its plus-coins button was clicked.
	/// </summary>
	private void OtvoriShop() {
		Kontroler_Glavni_Interfejs.SendMessage("KlikNaDugmePlusNovcici");
	}

	/// <summary>
	/// The index is a background index, not a tile index.
	/// </summary>
	private void Prijavi_Flurry_Event(int indeks_pozadine) {
		Komunikacija.Sistem.Flurry_Event("?-Pozadina - "+imena_pozadina[indeks_pozadine]);
	}
}
