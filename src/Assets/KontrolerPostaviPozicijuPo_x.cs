using UnityEngine;

public class KontrolerPostaviPozicijuPo_x : MonoBehaviour { //stavlja se na mermere ili kodane
	
	public Transform kolajderZaPucanje; //Kolajder za oruzje
	
	private Vector3 pozicijaklika = new Vector3(0.0f,0.0f,0.0f); //pozicija klika
	
	public Transform[] nizMunicije; //Niz mermera tj. municije oruzja
	
	private int indeks = -1; //u slucaju da municija nije null ispunjen sa mermerima init
	private bool daLiPostojiMaxbrojAktivnih = true; //Da ne pravi lag, nece kad je true(niz 50) da trazi neaktivni u celom nizu vec samo oko odakle je prethodno pronadjen aktivan mermer
	
	void Start () {
	}
	private void Update () {
		if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik) { //da se aktivira samo jednom a ne kad se drzi to rotira sa malo problema detektovanja aktivnog mermera
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if ( Physics.Raycast(ray, out hit) && hit.transform == kolajderZaPucanje ) {
				pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);//Dobija se pozicija pritiska prsta, mis		
				pozicijaklika.z = 0.0f;
			
				if (NadjiOdgovarajuciIndeks() == true)
		    		UbaciUScenu();
			}
		}
		
	}
	void OnDisable () {
	}
	void OnEnable () {
		
	}
	
	void UbaciUScenu () {
		//setuje se i rotacija i pozicija								
		Vector3 pocetnaPoz = new Vector3(0.0f, -30.0f, 0.0f);
		Quaternion pocetnaRotation = new Quaternion(0.0f,0.0f,0.0f,0.0f);
		pocetnaPoz.x = pozicijaklika.x;
		nizMunicije[indeks].transform.position = pocetnaPoz;
		nizMunicije[indeks].transform.rotation = pocetnaRotation;		
		nizMunicije[indeks].gameObject.SetActive(true);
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
