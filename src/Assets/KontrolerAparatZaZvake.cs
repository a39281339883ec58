using UnityEngine;

public class KontrolerAparatZaZvake : MonoBehaviour { //stavlja se na mermere ili kodane
	
	public Transform aparat_za_zvake; //Kolajder za oruzje
	
	public Transform[] nizMunicije; //Niz mermera tj. municije oruzja
	
	private int indeks = -1; //u slucaju da municija nije null ispunjen sa mermerima init
	private bool daLiPostojiMaxbrojAktivnih = true; //Da ne pravi lag, nece kad je true(niz 50) da trazi neaktivni u celom nizu vec samo oko odakle je prethodno pronadjen aktivan mermer
	
	
	
	//-----------------Izbacuje prozvuk ---------
	
	private bool prst_dole_na_aparat = false; //za brze sam stavio samo 0 klik da bi se aktiviralo na 0 dole pa don
	
	private float temp_vreme; //sluzi da se aktivira na jak pritisak
	
	private float granica_za_tap = 0.1f; // 0.5 -> pola sekunde 0.1 -> 100 milisekundi
	
	private Vector3 impuls_da_se_opali = new Vector3(0.0f, 0.0f, 0.0f);
	
	
	//----------Za nastavak kad se nalepe pomocni zvuk se cka sa gore sto je pre bolje je menja se pozicija u odnosu na poziciju aparata
	public Transform pom_zvaka; //Ovo nije municija to su zvuk... ne recikluje se
	
	
	
	//--------BROJ oruzja sa MENIJA oruzja
	public int r_b_oruzja = 96;
	
	
	
	//------------ZVUK Bacanja
	public bool zvuk_pucnja=false; //Da li da se igra pucanj oruzja
	public GameObject Kontroler_zvuka;//Kontroler zvuka u sceni
	
	//--------------------INICIJALIZACIJA------------
	
	public Transform pater_familias;//root u sceni za ivice, pod, i krs... Prvobitno zvak je bio child od aparata pa nije se odvajo
	
	
	void OnEnable () {
		prst_dole_na_aparat = false;
	}
	void Update () {
		if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik) { //da se aktivira samo jednom a ne kad se drzi to rotira sa malo problema detektovanja aktivnog mermera
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if ( Physics.Raycast(ray, out hit) && hit.transform == aparat_za_zvake ) {		
				if (prst_dole_na_aparat == false) {
					prst_dole_na_aparat = true;								
					temp_vreme = Time.time;
				}
			}
		}
		if (Input.GetMouseButtonUp(0)){
			prst_dole_na_aparat = false;		
			
			if (Time.time - temp_vreme < granica_za_tap){			
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if ( Physics.Raycast(ray, out hit) && hit.transform == aparat_za_zvake && NadjiOdgovarajuciIndeks() == true ) {		
					IzracunajImpuls();
					OpaliAutomaticZvaku();
				}
			}			
		}		
	}
	
	
	void IzracunajImpuls () {
		float lowerbondforx = 240.0f;
		float upperbondforx = 260.0f;
		float lowerbondfory = 40.0f;
		float upperbondfory = 60.0f;
		
		impuls_da_se_opali.x = Random.Range(lowerbondforx, upperbondforx);
		impuls_da_se_opali.y = Random.Range(lowerbondfory, upperbondfory);
				
		if (pom_zvaka.transform.position.x > 0.0f) {
			impuls_da_se_opali.x = -(impuls_da_se_opali.x);
		}
		
		
	}
	void OpaliAutomaticZvaku() {
		
		//--zbog konjera
		nizMunicije[indeks].parent = pater_familias; //null je inicijalizacija u inspectoru praviti pater rootParent..
		nizMunicije[indeks].position = pom_zvaka.transform.position;
		nizMunicije[indeks].rigidbody.isKinematic = false; //Ovo da je suvise opciono(Koda od tab time)
		nizMunicije[indeks].gameObject.SetActive(true);
		nizMunicije[indeks].rigidbody.AddForce(impuls_da_se_opali, ForceMode.Impulse);
		
		if (zvuk_pucnja && EkranSettings.zvuk) {
			Kontroler_zvuka.SendMessage("Bacanje", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
		
		
		
	}
	
	
	bool NadjiOdgovarajuciIndeks () {
		indeks++;
		if (indeks == nizMunicije.Length) {
			indeks = 0;						
		}
		int indeksUProverama = indeks; //u slucaju da je u for null provereno sve i sledi indeks++ vraca se na pocetak niza
		int brojac = 0;		
		while (nizMunicije[indeksUProverama].gameObject.activeInHierarchy && brojac < nizMunicije.Length) { //idi sve dok je aktivan
			brojac++; //broji koliko ima aktivnih, brojac == niz.lenght vise nema aktivnih
			indeksUProverama++;
			if (indeksUProverama == nizMunicije.Length) {
				indeksUProverama = 0;						
			}
		}
		
		if (daLiPostojiMaxbrojAktivnih) { //Ispod je novi kod		
			if (brojac == nizMunicije.Length){ //za max
				return false;		
			}
			else
				indeks = indeksUProverama;
				return true;			
		}			
		else { //za max_svaki put se ovo dolazi
			indeks = indeksUProverama;
			return true;
		}		
	}	
}
