/*
 * A vertically scrolling buy/sell inventory screen. Update turns mouse input on the clickable_obj
 * colliders into a drag of obj_koji_se_pomera, a flick on release, and a snap back into range. A
 * quick tap on an item selects it, which shows its big picture, prices and owned count. The Buy
 * button spends diamonds and the Sell button adds coins, both kept in PlayerPrefs. Owned counts
 * are loaded into one combined array in OnEnable, changed there by buying and selling, and written
 * back to two PlayerPrefsX arrays after each trade.
 */
using UnityEngine;

public class Kontroler_Inventory_interfejs : MonoBehaviour {

	/// <summary>
	/// Colliders that start a drag or tap when the mouse goes down on them; the raycast result is
	/// compared to each entry by reference.
	/// </summary>
	public Transform[] clickable_obj;
	/// <summary>
	/// The scrolled container; only its local y is ever changed by the drag and flick logic.
	/// </summary>
	public Transform obj_koji_se_pomera;
	public float korak = 1.6f;
	/// <summary>
	/// A dragged position is applied only while its y lies strictly between dno and vrh.
	/// </summary>
	public float vrh;
	public float dno = 8f;
	/// <summary>
	/// Maximum vertical mouse travel, in world units, for a release to still count as a tap.
	/// </summary>
	public float granica_za_klik = 0.5f;
	/// <summary>
	/// Multiplies the mouse's vertical travel before it is added to the container's start y, so 2
	/// would scroll twice as far as the finger moves.
	/// </summary>
	public float glob_skala_objekta_koji_se_pomera = 1f;
	/// <summary>
	/// Flick speed after release; it decays each frame, and its magnitude sets the step size toward
	/// krajnja_pozicija_objekta_koji_se_pomera.
	/// </summary>
	private float brzina_kretanja;
	/// <summary>
	/// Only the value 4 changes anything here: OnEnable then lowers every niz1 and niz2 entry.
	/// </summary>
	public int broj_redova_oruzja = 5;  //dodato 22.03.2019.; 5 je normalna vrednost
	
	//*** Za varijante ****
	private float[] niz1 = {3.4f, 2.85f, 2.6f, 2.15f, 1.15f};
	/// <summary>
	/// Per-variant y limits, picked by SrediInterfejs.varijanta_ratio (2 to 5, otherwise index 0):
	/// niz1 is the soft target the list eases back to, niz2 the hard cap it is clamped to at once.
	/// </summary>
	private float[] niz2 = {5f, 4.4f, 4.1f, 3.55f, 2.6f};
    /// <summary>
    /// The combined quantity array holds this many weapon counts first, then the character counts.
    /// </summary>
    private int broj_itema_za_oruzja = 20;  //izmenjeno... 22.03.2019.; 20 je normalna vrednost
    private int broj_itema_za_likove = 14;
	/// <summary>
	/// Keeps the 0.9 shift from being applied again each time the object is re-enabled.
	/// </summary>
	private bool nizovi_pomereni = false;
	//********************
	
	private bool bool_prst_dole = false;
	/// <summary>
	/// bool_prst_dole means a press on a clickable object is in progress; bool_prst_gore means it
	/// was released and the flick and snap-back run each frame.
	/// </summary>
	private bool bool_prst_gore = false;
	/// <summary>
	/// Time.time of the press, used for both the 0.12 s drag delay and the 0.15 s tap window.
	/// </summary>
	private float vreme;
	private int temp_indeks_kliknutog_objekta;
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;
	private bool[] bool_otkljucana;
	private bool[] bool_sklapanje_u_toku;
	public Transform dugme_Buy;
	public Transform dugme_Sell;
	/// <summary>
	/// Set by a Buy or Sell press so that the next mouse release plays Bounce3 on the same button.
	/// </summary>
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;
	/// <summary>
	/// The button pressed most recently; a release triggers its action only if the raycast hits
	/// this same button.
	/// </summary>
	private Transform temp_transform;
	public GameObject Kontroler_Health;
	public GameObject Kontroler_Interfejs;
	public GameObject Misije_Glavni_Kontroler;
	public GameObject[] obelezivaci_itema;
	public GameObject[] velike_slike_itema;
	public int[] cene_kupovina_itema;
	public int[] cene_prodaja_itema;
	public TextMesh cena_kupovina_text;
	public TextMesh cena_prodaja_text;
	public TextMesh kolicina_itema_na_slici_text;
	private int indeks_obelezenog_itema;
	public TextMesh[] kolicine_itema_text;
	/// <summary>
	/// Owned count per item, indexed like velike_slike_itema and the price arrays.
	/// </summary>
	private int[] kolicine_itema;
	public GameObject Kontroler_zvuka;
	
	
	void OnEnable() {
		
        //*** Za varijante ****
		if (broj_redova_oruzja == 4 && !nizovi_pomereni) {
			// Each entry drops by 0.9 once, e.g. niz1[0] goes from 3.4 to 2.5 and niz2[0] from 5
			// to 4.1.
			niz1[0] -= 0.9f; niz2[0] -= 0.9f;
			niz1[1] -= 0.9f; niz2[1] -= 0.9f;
			niz1[2] -= 0.9f; niz2[2] -= 0.9f;
			niz1[3] -= 0.9f; niz2[3] -= 0.9f;
			niz1[4] -= 0.9f; niz2[4] -= 0.9f;
			nizovi_pomereni = true;
		}
		else if (broj_redova_oruzja == 6) {
		}
		//********************
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
		// All three cached positions start at the current local position, so nothing moves until
		// new input arrives.
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
		// Quantities must be loaded first, because Obelezi_Item copies the selected item's count
		// text onto the big picture.
		Apdejtuj_kolicine_itema();
		Obelezi_Item(0);
		if (!Tutorial.kraj_tutoriala) {
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Mouse-down: record which clickable was hit and where, or start the press animation of a
		// button.
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				// Every entry is checked, so if the same transform appears more than once the last
				// matching index wins.
				for (int i = 0; i < clickable_obj.Length; ++i)
				{
					if (hit.transform == clickable_obj[i])
					{
						bool_prst_dole = true;
						bool_prst_gore = false;
						vreme = Time.time;
						
						temp_indeks_kliknutog_objekta = i;
						pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						trenutna_pozicija_misa = pocetna_pozicija_misa;
						trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
						pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
					}
				}
				//*************
				if (hit.transform == dugme_Buy) {
					// Stored so the mouse-up branch can require the release to land on the button
					// that was pressed.
					temp_transform = dugme_Buy;
					Klik_Na_Dole_Dugme_Buy();
				}
				else if (hit.transform == dugme_Sell) {
					temp_transform = dugme_Sell;
					Klik_Na_Dole_Dugme_Sell();
				}
				
			}
		}
		else if (Input.GetMouseButtonUp(0)) {
			
			//*************
			if (pustena_animacija_dugmeta) {
				// Rewinding to 0 makes the release bounce replay from the start even if it played
				// recently.
				transform_koji_se_animira.animation["Bounce3"].time = 0f;
				transform_koji_se_animira.animation.Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			
			
			if (bool_prst_dole) {
				bool_prst_dole = false;
				bool_prst_gore = true;
				bool otvara_se_onaj_sto_je_kliknut = false;
				// A tap needs a release within 0.15 s, on the same object, with less than
				// granica_za_klik of vertical travel. Drag updates start after 0.12 s, so a
				// release between 0.12 and 0.15 s is judged on real movement.
				if (Time.time - vreme < 0.15f) {
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit) && hit.transform == clickable_obj[temp_indeks_kliknutog_objekta] && Mathf.Abs(pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik) {
						otvara_se_onaj_sto_je_kliknut = true;
						// The last clickable_obj entry can start a drag but never selects an item.
						if (temp_indeks_kliknutog_objekta < clickable_obj.Length - 1) {
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                            //oznaci
							Obelezi_Item(temp_indeks_kliknutog_objekta);
						}
					}
				}
				
				if (!otvara_se_onaj_sto_je_kliknut) {
				}
				
				
				// If the list was released past an end, aim for that end's limit with a fixed
				// speed; otherwise turn the final frame's finger motion into a flick.
				if (obj_koji_se_pomera.localPosition.y < 0f) {
					krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
					brzina_kretanja = 3f; //ovo mozda ne treba
				}
				else {
					
					//*** Za varijante ****
					//***********************************
					if (SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
						brzina_kretanja = -3f; //ovo mozda ne treba
					}
					else if (SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
						brzina_kretanja = -3f; //ovo mozda ne treba
					}
					else if (SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
						brzina_kretanja = -3f; //ovo mozda ne treba
					}
					else if (SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
						brzina_kretanja = -3f; //ovo mozda ne treba
					}
					//***********************************
					//********************
					else if (obj_koji_se_pomera.localPosition.y > niz1[0]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
						brzina_kretanja = -3f; //ovo mozda ne treba
					}
					else {
						// The mouse y is compared to the last drag frame's value, so only the
						// final frame's motion counts. Example: 0.2 units in a 0.02 s frame gives
						// 0.1 * 0.2 / 0.02 = 1, and the target becomes y + 0.25.
						brzina_kretanja = 0.1f * (Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y) / Time.deltaTime; //promeni ovaj 0.1 - mnozi ili deli prvi broj X da bi se promenila (ubrzao ili usporio) brzina
						krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f * brzina_kretanja;
					}
				}
			}
			else {
				// With no item press in progress, a release acts only as a button click.
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				
				//*************
				if (Physics.Raycast(ray, out hit) && temp_transform != null && hit.transform == temp_transform) {
					if (hit.transform == dugme_Buy) {
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						Klik_Na_Dugme_Buy();
					}
					else if (hit.transform == dugme_Sell) {
						Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
						Klik_Na_Dugme_Sell();
					}
				}
			}
		}
		else if (bool_prst_dole && Time.time - vreme > 0.12f) {
			
			// Hold phase, which starts only 0.12 s after the press so short taps don't nudge the
			// list.
			trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float delta_y_misa = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			
			delta_y_misa *= glob_skala_objekta_koji_se_pomera; //za promenu brzine pomeranja objekata
			
			trenutna_pozicija_objekta_koji_se_pomera.y = delta_y_misa + pocetna_pozicija_objekta_koji_se_pomera.y;
			
			// Out-of-range positions are skipped rather than clamped, so the list stays at its
			// last valid spot until the finger comes back.
			if (trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh) {
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
			}
			
		}
		else if (bool_prst_gore) {
			
			// Lerp to 0 by 0.2 scales the speed by 0.8 each frame. MoveTowards always heads to the
			// target, so the sign only picks a branch; both use a step of 0.05 + 0.05 * |speed|,
			// e.g. 0.09 for a speed of 0.8.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, 0.2f);
			if (brzina_kretanja > 0f) {
				obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x, krajnja_pozicija_objekta_koji_se_pomera.y, krajnja_pozicija_objekta_koji_se_pomera.z), 0.05f + brzina_kretanja*0.05f);
			}
			else if (brzina_kretanja < 0f) {
				obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x, krajnja_pozicija_objekta_koji_se_pomera.y, krajnja_pozicija_objekta_koji_se_pomera.z), 0.05f - brzina_kretanja*0.05f);
			}
			// Once the flick has almost stopped, an out-of-range list gets a new target and speed;
			// an in-range one stops and ends this phase.
			if (Mathf.Abs(brzina_kretanja) < 0.15f) {
				if (obj_koji_se_pomera.localPosition.y < 0f) {
					krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
					brzina_kretanja = 3f; //ovo mozda ne treba
				}
				else {
					
					//*** Za varijante ****
					//***********************************
					if (SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
						brzina_kretanja = -5f; //ovo mozda ne treba
					}
					else if (SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
						brzina_kretanja = -5f; //ovo mozda ne treba
					}
					else if (SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
						brzina_kretanja = -5f; //ovo mozda ne treba
					}
					else if (SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
						brzina_kretanja = -5f; //ovo mozda ne treba
					}
					//***********************************
					//********************
					else if (obj_koji_se_pomera.localPosition.y > niz1[0]) {
						krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
						brzina_kretanja = -5f; //ovo mozda ne treba
					}
					else {
						brzina_kretanja = 0f;
						bool_prst_gore = false; //da se zaustavi pomeranje
					}
				}
			}
			// Hard limits are applied every frame: below -1.6 or above niz2 the list jumps to that
			// limit, then eases toward 0 or the matching niz1 value.
			if (obj_koji_se_pomera.localPosition.y < -1.6f) {
				trenutna_pozicija_objekta_koji_se_pomera.y = -1.6f;
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
				brzina_kretanja = 5f;
			}
			else {
				
				//*** Za varijante ****
				//***********************************
				if (SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz2[4]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[4];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
					brzina_kretanja = -5f; //ovo mozda ne treba
				}
				else if (SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz2[3]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[3];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
					brzina_kretanja = -5f; //ovo mozda ne treba
				}
				else if (SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz2[2]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[2];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
					brzina_kretanja = -5f; //ovo mozda ne treba
				}
				else if (SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz2[1]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[1];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
					brzina_kretanja = -5f; //ovo mozda ne treba
				}
				//***********************************
				//********************
				else if (obj_koji_se_pomera.localPosition.y > niz2[0]) {
					trenutna_pozicija_objekta_koji_se_pomera.y = niz2[0];
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
					brzina_kretanja = -5f; //ovo mozda ne treba
				}
			}
		}
		
	}
	
	
	//***
	private void Klik_Na_Dole_Dugme_Buy() {
		// Press feedback only; the purchase itself waits for a release on the same button.
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Buy;
		transform_koji_se_animira.animation["Bounce2"].time = 0f;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	
	private void Klik_Na_Dole_Dugme_Sell() {
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Sell;
		transform_koji_se_animira.animation["Bounce2"].time = 0f;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	//***
	
	
	
	private void Klik_Na_Dugme_Buy() {
		// Diamonds default to 100 when no value is saved. An equal balance is enough: with 100
		// diamonds and a price of 30, 70 are saved and the count goes up by one.
		int br_dijamanata = PlayerPrefs.GetInt("br_dijamanata",100);
		if (br_dijamanata >= cene_kupovina_itema[indeks_obelezenog_itema]) {
			br_dijamanata -= cene_kupovina_itema[indeks_obelezenog_itema];
			PlayerPrefs.SetInt("br_dijamanata", br_dijamanata);
			Dodaj_item(indeks_obelezenog_itema);
			kolicina_itema_na_slici_text.text = kolicine_itema_text[indeks_obelezenog_itema].text;
			Osvezi_nizove_u_memoriji();
			Kontroler_Health.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
		}
		else {
			// On too few diamonds nothing is spent; the interface controller is only sent this
			// message.
			Kontroler_Interfejs.SendMessage("KlikNaDugmePlusDijamanti");
		}
	}
	
	private void Klik_Na_Dugme_Sell() {
		// Coins default to 1000. Selling needs at least one owned item, and the sell price is
		// added to the saved coins.
		int br_novcica = PlayerPrefs.GetInt("br_novcica",1000);
		if (kolicine_itema[indeks_obelezenog_itema] > 0) {
			br_novcica += cene_prodaja_itema[indeks_obelezenog_itema];
			PlayerPrefs.SetInt("br_novcica", br_novcica);
			Oduzmi_item(indeks_obelezenog_itema);
			kolicina_itema_na_slici_text.text = kolicine_itema_text[indeks_obelezenog_itema].text;
			Osvezi_nizove_u_memoriji();
			Kontroler_Health.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
			// The mission controller is sent the number of coins gained by this sale.
			Misije_Glavni_Kontroler.SendMessage("Izbroj_Novcice", cene_prodaja_itema[indeks_obelezenog_itema]);
		}
	}
	
	
	private void AktivirajLika(int indeks_lika) {
	}
	
	private void Obelezi_Item(int indeks_itema) {
		// Exactly the marker and picture at indeks_itema are active. An index outside the range
		// turns all of them off and leaves the previous selection and price texts unchanged.
		// velike_slike_itema and the price arrays must be at least as long as obelezivaci_itema.
		for (int i1 = 0; i1 < obelezivaci_itema.Length; ++i1) {
			if (i1 != indeks_itema) {
				obelezivaci_itema[i1].SetActive(false);
				velike_slike_itema[i1].SetActive(false);
			}
			else {
				obelezivaci_itema[i1].SetActive(true);
				velike_slike_itema[i1].SetActive(true);
				indeks_obelezenog_itema = indeks_itema;
				cena_kupovina_text.text = cene_kupovina_itema[i1].ToString();
				cena_prodaja_text.text = cene_prodaja_itema[i1].ToString();
				kolicina_itema_na_slici_text.text = kolicine_itema_text[i1].text;
			}
		}
	}
	
	private void Apdejtuj_kolicine_itema() {
		// The combined array's length comes from velike_slike_itema. Entries below
		// broj_itema_za_oruzja come from the weapon array; later ones come from the character
		// array with that offset removed, e.g. index 25 reads entry 5.
		kolicine_itema = new int [velike_slike_itema.Length];
		int[] kolicine_oruzja = PlayerPrefsX.GetIntArray("itemi_inventar",0,broj_itema_za_oruzja);
		int[] kolicine_likova = PlayerPrefsX.GetIntArray("itemi_inventar_za_likove",0,broj_itema_za_likove);
		for (int i1 = 0; i1 < broj_itema_za_oruzja; ++i1) {
			kolicine_itema[i1] = kolicine_oruzja[i1];
			kolicine_itema_text[i1].text = kolicine_itema[i1].ToString();
		}
		for (int i2 = broj_itema_za_oruzja; i2 < kolicine_itema.Length; ++i2) {
			kolicine_itema[i2] = kolicine_likova[i2-broj_itema_za_oruzja];
			kolicine_itema_text[i2].text = kolicine_itema[i2].ToString();
		}
	}
	
	private void Dodaj_item(int indeks_itema) {
		// Only the in-memory count and its label change here; callers save with
		// Osvezi_nizove_u_memoriji afterwards.
		kolicine_itema[indeks_itema]++;
		kolicine_itema_text[indeks_itema].text = kolicine_itema[indeks_itema].ToString();
	}
	
	private void Oduzmi_item(int indeks_itema) {
		// No lower bound is checked here; Klik_Na_Dugme_Sell only calls this when the count is
		// above zero.
		kolicine_itema[indeks_itema]--;
		kolicine_itema_text[indeks_itema].text = kolicine_itema[indeks_itema].ToString();
	}
	
	private void Osvezi_nizove_u_memoriji() {
		// Splits the combined array back into the two saved arrays with the same offset used when
		// loading, then writes both keys.
		int[] kolicine_itema_za_oruzja = new int [broj_itema_za_oruzja];
		int[] kolicine_itema_za_likove = new int [broj_itema_za_likove];
		for (int i1 = 0; i1 < broj_itema_za_oruzja; ++i1) {
			kolicine_itema_za_oruzja[i1] = kolicine_itema[i1];
		}
		for (int i2 = broj_itema_za_oruzja; i2 < kolicine_itema.Length; ++i2) {
			kolicine_itema_za_likove[i2-broj_itema_za_oruzja] = kolicine_itema[i2];
		}
		PlayerPrefsX.SetIntArray("itemi_inventar", kolicine_itema_za_oruzja);
		PlayerPrefsX.SetIntArray("itemi_inventar_za_likove", kolicine_itema_za_likove);
	}
}
