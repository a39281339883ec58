using System;
using UnityEngine;

/// <summary>
/// Scrollable character list. It handles click and drag input, elastic scrolling with per-aspect
/// limits, and assembly timers that keep counting while the app is closed.
/// </summary>
public class Kontroler_Likovi_interfejs : MonoBehaviour {

	public GameObject Kontroler_Glavni_Interfejs;					//Object prema kontroleru osnovnog intefejsa
	public GameObject Assemble_dijalog;                             //Object dijaloga za sklapanje lika
	public GameObject Assembling_dijalog;                           //Object dijaloga kada se lik sklapa
	public int[] niz_indekasa_likova; //Niz koji sadrzi indekse svih likova, 100% Inicijalizovati redosledom kako joe vec postavljen u editoru
	public Transform[] clickable_obj;								//Kolekcija svih klikljivih delova. 
	public float korak = 1.6f;										//Pozicija za koju se redom pomeraju objekti u kolekciji
	public float dno = 8f;											//Granica do koje je dozvoljeno da objekt otkljucavanja ide naniz
	public float vrh;												//Granica do koje je dozvoljeno da objekat otkljucavanja ide naviSgo
	
	public float granica_za_klik = 0.5f;							//Z osa mora da bude u ovom rangu da bi se registrovao klik, i da se objekat pomerio
	
	public Transform obj_koji_se_pomera;							//Trasnformacija objekta koji se pomera
	public float glob_skala_objekta_koji_se_pomera = 1f;			//Skala pomeranja objekta koji se pomera
	private float brzina_kretanja;									//Brzina u toku pomeranja
	private bool bool_prst_dole;									//True ako je prst bilo gde na ekranu spusten dole
	private bool bool_prst_gore;									//True ako je prst digut, da se izracunati da li se vraca na location u sredini, dole ili up.
	private float vreme;											//Vreme. Koristi se da se odredi klik i pokret
	private int temp_indeks_kliknutog_objekta;						//Privremeni indeks objekta koji je kliknut, ovo je indeks korisceno za odredjene odluke u toku touch input liste
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;								//Pomerena u desno, odredjuje granicu prstaju za klik
	private bool[] bool_otkljucani_likovi;							//Niz otkljucanih likova
	private bool[] bool_sklapanje_likova_u_toku;					//Niz likova cije je sklapanje u toku
	private float pom_vreme_sk;										//Regulise sklapanje lika u zavizonosti od vremena
	public float[] potrebno_vreme_za_sklapanje;						//Duzina sklapanja, za svako oruzje posebno. Broj dana u sekundama
	private bool zavrsena_inicijalizacija;							//true ako je zavrsena inicijalizacija
	private bool izracunato_vreme;									//True ako je izracuato ukupno vreme 
	private float proteklo_vreme_f;									//Vreme koje je proteklo otkad je igra ugasena
	
	public GameObject[] Tajmeri;									//Tajmeri za sklapanje likova
	public GameObject Start_Za_Likove;								//Regulise pocetak borbe
	public GameObject Misije_Glavna;
	public GameObject Kontroler_zvuka;
	
	public int broj_redova_oruzja = 5;								//Koliko redova je aktivno
	private float[] niz1 = new float[]{4.0f, 3.4f, 3.1f, 2.55f, 1.6f};
	private float[] niz2 = new float[]{5.5f, 4.9f, 4.6f, 4.05f, 3.1f};
	private float pom_korak = 1f;
	public string[] ime_diktatora;									//Naziv lika za Flurry
	

	/// <summary>
	/// Start runs after the first OnEnable. The list's starting local position becomes the current,
	/// start and target position.
	/// </summary>
	void Start () {
		//Inicijalizacija pozicije kliknutog objekta
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);	
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3 (obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
	
	}
	
	void OnEnable(){
		zavrsena_inicijalizacija = false;
		izracunato_vreme = false;
		Inicijalizuj_Sve ();
		// The timer tick in Update stays blocked until the arrays have been loaded.
		zavrsena_inicijalizacija = true;

	}
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){	//Da li je mis pritisnut
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	//Uzmama lokaciju kliktra u WorldSpace
			RaycastHit hit;//Informacija koj aobjekat je dodirnut
			
			if(Physics.Raycast(ray, out hit)){//Ako je pritisnut i dodirnuti objekat je tzv. raycast object
				//Proverava se da li je neki od elemenata u kolekciji objekata na kojima se moze pomeriti otkljucavanje
				for(int i = 0; i < clickable_obj.Length; i++){
					if(hit.transform == clickable_obj[i]){ //Da li se objekat u kolekciji dodiruje u toku aktivacije
						
						//Kao elementi koji se koriste dole u koliko je klik registrovan, uzeti se screenpoints, jer oni su manji tako dole mogu da se naprave provere sa ispisom gore, ako je potrebno, zero je problem, pa ie bilo sta sto je najmanje za jedinicu najbolje
						bool_prst_dole = true;
						bool_prst_gore = false;
						vreme = Time.time;
						temp_indeks_kliknutog_objekta = i;
						pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);				//Uzmama lokaciju kliktra u ScreenSpace
						trenutna_pozicija_misa = pocetna_pozicija_misa;
						trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);	
						pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
					}
				}
			}
		}
		//Ako se mis spusti dole detektuje se
		else if(Input.GetMouseButtonUp(0)){
			
			
			if(bool_prst_dole){
				bool_prst_dole = false;
				bool_prst_gore = true;
				//Register click, da li je objekat kliknut ili je samo dodirnut da se razlikuje od drapovanja objekta
				bool bool_register_click = false;
				// A click counts only if it is released within 0.15 s on the same object it
				// started on, and the vertical mouse travel is under granica_za_klik.
				if(Time.time - vreme < 0.15f){			//Dodir mora da bude krace od 0.15 sekundi da bi bio klik, ograniceno vreme za input, ovo je trajanje animacije, trajanje kliktanja na kliktljivi objekat
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	//Uzmama lokaciju kliktra u WorldSpace
					RaycastHit hit;//Informacija koj aobjekat je dodirnut
					//Da li se klinuti objekat poklapa i da li je z osa ostala  nepromenjni mora da bude ok
					if(Physics.Raycast(ray, out hit) && hit.transform == clickable_obj[temp_indeks_kliknutog_objekta] && Mathf.Abs(pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik){
						bool_register_click = true;
						// Only the first niz_indekasa_likova.Length clickable entries are
						// characters. Clicks on the rest are registered but start nothing here.
						if(temp_indeks_kliknutog_objekta < niz_indekasa_likova.Length){	//Ako je likovi klik
							if(bool_otkljucani_likovi[temp_indeks_kliknutog_objekta] == true){ //Ako je lik otkljucan
								Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
								AktivirajLika(temp_indeks_kliknutog_objekta);
							}
							else if(bool_sklapanje_likova_u_toku[temp_indeks_kliknutog_objekta] == true){//Ako je sklapanje u toku otvori taj dijalog
								Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
								OtvoriAssemblingDijalog(temp_indeks_kliknutog_objekta);
							}
							else {//Otvara dijalog za sklapanje, resurs, vreme stajanja
								Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
								OtvoriDijalogZaSklapanje(temp_indeks_kliknutog_objekta);
							}
						}
					}
				}
				
				//Proverava se da li je pomerao lik previse preko granice
				if(obj_koji_se_pomera.localPosition.y < 0f){
					krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
					brzina_kretanja = 3.0f;
				}
				else if(SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
					brzina_kretanja = -3.00f;
				}
				else if(SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
					brzina_kretanja = -3.00f;
				}
				else if(SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
					brzina_kretanja = -3.00f;
				}
				else if(SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
					brzina_kretanja = -3.00f;
				}
				else if(obj_koji_se_pomera.localPosition.y > niz1[0]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
					brzina_kretanja = -3.00f;
				}
				else {
					// Fling. Velocity is 0.1 * mouse travel / deltaTime, and the target is 0.25 *
					// velocity past the current y. A travel of 0.2 over a 0.02 s frame gives
					// velocity 1 and a target 0.25 further on.
					brzina_kretanja = 0.1f * (Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y) / Time.deltaTime;//Distanca / vreme prelazenja, multiply by "smoothness factor" which depends on the scale relationship between the gui and the game
					krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f * brzina_kretanja;
				}
			}
		}
		else if(bool_prst_dole && Time.time - vreme > 0.12f){//Mala tolerancija za pretporukovani click, i inboue trresenja jer trebaju i ponekad sitni pokreti misa da se propuste
			trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);//Tracking mouse pozicije od trenutka pritiska stalno da bi slajder funkcionisao
			float pomeraj = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			pomeraj *= glob_skala_objekta_koji_se_pomera;				//Multiplikuje se sa globalnom skalom
			
			trenutna_pozicija_objekta_koji_se_pomera.y = pomeraj + pocetna_pozicija_objekta_koji_se_pomera.y;
			
			//Resetuje se samo ako je objekat u gornoj ili dole poziciji dole, da se vrati, ako bilo gde drugde da nema resetovanja, samo pomeraj, dah za slajd panel - ovo se replicira u pokretu
			if(trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh){
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
			}
		}
		else if(bool_prst_gore){
			// Velocity loses 20% toward zero each frame, and each MoveTowards step is 0.05 +
			// |velocity| * 0.05. For example, 3 decays to 2.4 and gives a step of 0.17.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0.0f, 0.2f);
			if(brzina_kretanja > 0f){
				obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3 (krajnja_pozicija_objekta_koji_se_pomera.x, krajnja_pozicija_objekta_koji_se_pomera.y, krajnja_pozicija_objekta_koji_se_pomera.z), 0.05f + brzina_kretanja * 0.05f);
			}
			else if(brzina_kretanja < 0f){
				obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3 (krajnja_pozicija_objekta_koji_se_pomera.x, krajnja_pozicija_objekta_koji_se_pomera.y, krajnja_pozicija_objekta_koji_se_pomera.z), 0.05f - brzina_kretanja * 0.05f);
			}
			
			// Once the glide has almost stopped, the bounds are checked again. Inside the bounds
			// the motion ends, and outside them a spring-back starts.
			if(Mathf.Abs(brzina_kretanja) < 0.15f){
				
				//Proverava se da li je lik pomerao previse preko granica
				if(obj_koji_se_pomera.localPosition.y < 0f){
					krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
					brzina_kretanja = 3f;
				}
				else if(SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
					brzina_kretanja = -5.00f;
				}
				else if(SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
					brzina_kretanja = -5.00f;
				}
				else if(SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
					brzina_kretanja = -5.00f;
				}
				else if(SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
					brzina_kretanja = -5.00f;
				}
				else if(obj_koji_se_pomera.localPosition.y > niz1[0]){
					krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
					brzina_kretanja = -5.00f;
				}
				else {
					brzina_kretanja = 0.0f;
					bool_prst_gore = false;
				}	
			}
			
			// Hard limits that are reached while gliding. Below -1.6 the list snaps to -1.6 and
			// springs to 0. Above niz2, which is always 1.5 past niz1, it snaps to niz2 and
			// springs back to the niz1 limit.
			if(obj_koji_se_pomera.localPosition.y < -1.6f){
				trenutna_pozicija_objekta_koji_se_pomera.y = -1.6f;
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = 0;
				brzina_kretanja = 5f;
			}
			else if(SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz2[4]){
				trenutna_pozicija_objekta_koji_se_pomera.y = niz2[4];
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
				brzina_kretanja = -5.00f;
			}
			else if(SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz2[3]){
				trenutna_pozicija_objekta_koji_se_pomera.y = niz2[3];
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
				brzina_kretanja = -5.00f;
			}
			else if(SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz2[2]){
				trenutna_pozicija_objekta_koji_se_pomera.y = niz2[2];
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
				brzina_kretanja = -5.00f;
			}
			else if(SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz2[1]){
				trenutna_pozicija_objekta_koji_se_pomera.y = niz2[1];
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
				brzina_kretanja = -5.00f;
			}
			else if(obj_koji_se_pomera.localPosition.y > niz2[0]){
				trenutna_pozicija_objekta_koji_se_pomera.y = niz2[0];
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
				brzina_kretanja = -5.00f;
			}
			
		}
		
		//Sklapanje likova i orudja
		if(pom_vreme_sk < Time.time && zavrsena_inicijalizacija){
			// One tick every pom_korak seconds takes pom_korak off each running timer. With a step
			// of 1, a timer of 3 unlocks on the fourth tick, when it reaches -1. Otkljucaj_Lika
			// clears the in-progress flag, so the unlock fires only once.
			pom_vreme_sk = Time.time + pom_korak;
			for(int i = 0; i < bool_sklapanje_likova_u_toku.Length; i++){
				if(bool_sklapanje_likova_u_toku[i] == true){
					potrebno_vreme_za_sklapanje[i] -= pom_korak;
					if(potrebno_vreme_za_sklapanje[i] < 0){
						// SendMessage looks the method up by name, so the receiver must keep this
						// exact name.
						Kontroler_zvuka.SendMessage("Dictator_Unlock");
						Otkljucaj_Lika(i);
					}
				}
			}
		}
		
	}
	
	
	//Inicijalizacija prilikom povratka na ovaj interfejs
	void Inicijalizuj_Sve(){
		
		//Ovaj deo otvarati samo jednom
		if(!PlayerPrefs.HasKey("otvoreno_likovi_interfejs")){	//Flag prvog otvaranja za dati interfejs
			PlayerPrefs.SetInt("otvoreno_likovi_interfejs", 1);
			PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_likova", potrebno_vreme_za_sklapanje);
		}
		else {
			potrebno_vreme_za_sklapanje = PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_likova");
		}
		
		// Missing arrays default to 11 false entries. Index 0 is forced to unlocked on every
		// enable, but this is not saved until Otkljucaj_Lika runs.
		bool_otkljucani_likovi = PlayerPrefsX.GetBoolArray("niz_otkljucanih_likova", false, 11);
		bool_otkljucani_likovi[0] = true; // prvi je uvek otkljucan
		
		bool_sklapanje_likova_u_toku = PlayerPrefsX.GetBoolArray("niz_likova_sklapanje", false, 11);
		
		//Provera svih mogucih stanja za svaki lik
		for(int i = 0; i < clickable_obj.Length - 1; i++){
			
			if(bool_otkljucani_likovi[i]){//Ako je lik vec otkljucan
				//Otkljucani lik mora da bude namesten
				clickable_obj[i].transform.GetChild(0).gameObject.SetActive(true);
				clickable_obj[i].transform.GetChild(1).gameObject.SetActive(false);
				
			}
			else if(bool_sklapanje_likova_u_toku[i]){ 	//Ako je lik nije otkljucan a sklapanje je u toku, prvo mi utvrdimo da li je otkljucan
				//Mora iznova da se sracuna razlika vremena
				clickable_obj[i].transform.GetChild(0).gameObject.SetActive(false);
				clickable_obj[i].transform.GetChild(1).gameObject.SetActive(true);
				clickable_obj[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
				// izracunato_vreme is cleared only in OnEnable, so offline time is measured once
				// per enable. When Sklapaj_Stoko re-runs this method, the stored proteklo_vreme_f
				// is reused instead of being measured again.
				if(!izracunato_vreme){
					proteklo_vreme_f = Izracunaj_Proteklo_Vreme();//Ovo mora samo jednom polje da se izracunava
				}
				// Offline catch-up. A timer with 3600 left and 1000 seconds elapsed keeps 2600.
				// With 500 left and 1000 elapsed, the character is unlocked at once.
				if(potrebno_vreme_za_sklapanje[i] < proteklo_vreme_f){//Da li je otkljucan za vreme dok je bio iskljucen
					Otkljucaj_Lika(i);
				}
				else {
					potrebno_vreme_za_sklapanje[i] = potrebno_vreme_za_sklapanje[i] - proteklo_vreme_f;
				}
				Tajmeri[i].SetActive(true);
			}
			else { //Ako lik nije ni otkljucan ni u sklapanju
				//Mora da se namesti mesto gde treba i 
				clickable_obj[i].transform.GetChild(0).gameObject.SetActive(false);
				clickable_obj[i].transform.GetChild(1).gameObject.SetActive(true);
				clickable_obj[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
				Tajmeri[i].SetActive(false);
			}
			
			
			
		}
	}

	//Funkcija za aktivaciju izabranog lika, otvaranje start interfejsa sa uplodom prikazanog i izabranog lika
	void AktivirajLika(int indeks_lika){
		// The start interface receives a 1-based character number.
		Start_Za_Likove.SendMessage("Aktiviraj_Izbor", indeks_lika + 1);
		Kontroler_Glavni_Interfejs.SendMessage("IskljuciInterfejs");
	}
	
	//Otvaranje dijaloga za lika koji se vec sklapa
	void OtvoriAssemblingDijalog(int indeks_lika){
		PlayerPrefs.SetInt("indeks_lika_za_sklapanje", niz_indekasa_likova[indeks_lika]);//niz_heroja[idx_klik]	Menja se izabran lik u inventoryju u zavisnosti od lika koji se sklapa
		Assembling_dijalog.SetActive(true);
	}
	
	//Otvaranja dijaloga za sklapanja, zove se iz interfejsa za sklapanje a ovu funkciju isto pozove
	void OtvoriDijalogZaSklapanje(int indeks_lika){
		PlayerPrefs.SetInt("indeks_lika_za_sklapanje", niz_indekasa_likova[indeks_lika]);//niz_heroja[idx_klik] menja vrednost uniti name lika u inventoryju u zavisnosti od lika koji se sklapa
		Assemble_dijalog.SetActive(true);
	}
	
	//Funkcija za pocetak sklapanja lika, zove se iz prethodno otvorenog dijaloga
	void Sklapaj_Stoko(){
		// The stored value comes from niz_indekasa_likova but is used as a position in the state
		// arrays. Each entry there must therefore equal its own position.
		bool_sklapanje_likova_u_toku[PlayerPrefs.GetInt("indeks_lika_za_sklapanje")] = true;	//Bool koji dozvoljava sklapanje
		PlayerPrefsX.SetBoolArray("niz_likova_sklapanje", bool_sklapanje_likova_u_toku);
		PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_likova", potrebno_vreme_za_sklapanje);
		// Zeroed so the Inicijalizuj_Sve call below does not subtract offline time from the timer
		// that has just started. izracunato_vreme stays true, so that time is not measured again
		// either.
		proteklo_vreme_f = 0f;
		Inicijalizuj_Sve();
	}
	
	
	/*
	*  Otkljucava lika cije je sklapanje zavrseno
	*/
	void Otkljucaj_Lika(int indeks){
		bool_otkljucani_likovi[indeks] = true;
		bool_sklapanje_likova_u_toku[indeks] = false;
		PlayerPrefsX.SetBoolArray("niz_otkljucanih_likova", bool_otkljucani_likovi);
		PlayerPrefsX.SetBoolArray("niz_likova_sklapanje", bool_sklapanje_likova_u_toku);
		
		//Lik mora da bude namesten
		clickable_obj[indeks].transform.GetChild(0).gameObject.SetActive(true);
		clickable_obj[indeks].transform.GetChild(1).gameObject.SetActive(false);
		
		//Misije	1 ako je sklopio jednog ostalo nije bitno
		Misije_Glavna.SendMessage("Misija_I_rb_17", 1);
		
		//Ako su se sklopili svi		
		bool niz_sklopljenih_likova = true;
		// The mission is completed only when every entry of bool_otkljucani_likovi is true.
		for(int i = 0; i < bool_otkljucani_likovi.Length; i++){
			if(!bool_otkljucani_likovi[i]){
				niz_sklopljenih_likova = false;
			}
		}
		if(niz_sklopljenih_likova){
			Misije_Glavna.SendMessage("Ispunjena_17");
		}
		
		Prijavi_Flurry_Event(indeks);//Slanje event o likovu
	}
	
	/*
	*	Vraca u secndama proteklo vreme
	*/
	float Izracunaj_Proteklo_Vreme(){
		System.DateTime sada = System.DateTime.UtcNow;
		
		DateTime pocetak = new DateTime(2014, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		TimeSpan vreme_sada = (TimeSpan)(sada - pocetak);
		
		int trenutno_vreme = (int)vreme_sada.TotalSeconds;
		int zapamceno_vreme = 0;
		int proteklo_vreme = 0;
		if(PlayerPrefs.HasKey("zapamceno_vreme_likovi")){
			zapamceno_vreme = PlayerPrefs.GetInt("zapamceno_vreme_likovi", 0);		//Ovo vreme mora da se zapamti unlicnosti ga prilikom usnavljanja izracunavanja gasenja aplikacije
			proteklo_vreme = trenutno_vreme - zapamceno_vreme;
			
			// A stored time that is equal to or later than now (for example after a clock change)
			// counts as no elapsed time. When nothing is stored yet, the result is also 0.
			if(proteklo_vreme <= 0){
				trenutno_vreme = 0;
				proteklo_vreme = 0;
			}
		}
		
		izracunato_vreme = true;
		return proteklo_vreme;
	}
	
	/*
	*	Kada se aplikacija gasi ili stavlja u pasuu
	* 
	*/
	void OnDisable(){
		System.DateTime sada = System.DateTime.UtcNow;
		
		DateTime pocetak = new DateTime(2014, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		TimeSpan vreme_sada = (TimeSpan)(sada - pocetak);
		
		int trenutno_vreme = (int)vreme_sada.TotalSeconds;	//Smesti trenutno vreme u Int
		
		// Whole seconds since a fixed UTC reference point. Izracunaj_Proteklo_Vreme computes the
		// same value, and the difference between the two is the offline time.
		PlayerPrefs.SetInt("zapamceno_vreme_likovi", trenutno_vreme);	//Sluzi samo u slucajevima ugasenja aplikacije i slicnih eventova
		PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_likova", potrebno_vreme_za_sklapanje);
	}	
		

	void Prijavi_Flurry_Event(int indeks_diktatora){
		// ime_diktatora needs an entry for every index that can be unlocked.
		Komunikacija.Sistem.Flurry_Event("*-Diktator - " + ime_diktatora[indeks_diktatora]);
	}
	
}
