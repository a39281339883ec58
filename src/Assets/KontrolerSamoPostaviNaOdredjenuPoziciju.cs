using UnityEngine;
using System.Collections;

public class KontrolerSamoPostaviNaOdredjenuPoziciju : MonoBehaviour { //stavlja se na mermere ili kodane	
	
	public Transform kolajderZaPucanje; //Kolajder za oruzje	
		
	private Vector3 pozicijaklika = new Vector3(0.0f,0.0f,0.0f); //pozicija klika
	
	public Transform oruzje;
	
	private Vector3 pozicija_za_reset = new Vector3(200.0f,200.0f,0.0f);
	
	private bool ubacen_u_scenu = false;
	
	private bool promeni_poziciju = true;
	
	public bool bool_aparat_za_zvake = true;
	
	public bool rotiraj_za_180_po_poziciji = true;
	
	private float vreme_posle_kog_menja_poziciju = 5.0f;
	
	public Vector3 leva_pozicija = new Vector3(-31.0f, -9.9f, 0.0f);
	public Vector3 desna_pozicija = new Vector3(31.0f, -9.9f, 0.0f);
	
	
	void Start () {
		
	}
	void Update () {
		
		if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik) { //da se aktivira samo jednom a ne kad se drzi to rotira sa malo problema detektovanja aktivnog mermera
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if ( Physics.Raycast(ray, out hit) && hit.transform == kolajderZaPucanje ) {
				pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);//Dobija se pozicija pritiska prsta, mis		
				pozicijaklika.z = 0.0f;
			
				// The weapon is placed only on the first qualifying click; later clicks do nothing
				// until Izbacen or OnEnable clears ubacen_u_scenu.
				if (ubacen_u_scenu == false) //na svaki klik se menja to za granate i sl. true da bude litteraly sam klik true
		    		UbaciUScenu();
			}
		}
		if (bool_aparat_za_zvake && promeni_poziciju && ubacen_u_scenu) {
			promeni_poziciju = false;
			// Started by name so StopCoroutine("PromeniPozicijuKor") in OnEnable and Izbacen can
			// stop it; the flag cleared above keeps a second one from starting before this one
			// sets it back.
			StartCoroutine("PromeniPozicijuKor");
		}
		
	}
	
	IEnumerator PromeniPozicijuKor () {
		yield return new WaitForSeconds(vreme_posle_kog_menja_poziciju);
		int levo_desno=0; //0 -> -x 1 -> +x
		Vector3 pocetna_pozicija = new Vector3 (0.0f, 0.0f, 0.0f);
		// This zero quaternion is only applied when rotiraj_za_180_po_poziciji is set, and then it
		// is always overwritten below.
		Quaternion pocetna_rotacija = new Quaternion(0.0f,0.0f,0.0f,0.0f);
		// Moves the weapon to the opposite side: at negative x it goes to desna_pozicija,
		// otherwise to leva_pozicija, so it alternates every 5 seconds.
		if (oruzje.transform.position.x < (0.0f)){
			levo_desno = 1;
		}
		else
			levo_desno = 0;
		
		if (levo_desno == 0) {//tj. stize da jednom izvrsi a da se pre toga nevidi
			pocetna_pozicija = leva_pozicija;
			if (rotiraj_za_180_po_poziciji) pocetna_rotacija = Quaternion.AngleAxis(0, Vector3.up); //pozicija_aparatzvaka, pozicija_aparatzvaka, pozicija_aparatzvaka
		}
		else {
			pocetna_pozicija = desna_pozicija;
			if (rotiraj_za_180_po_poziciji) pocetna_rotacija = Quaternion.AngleAxis(180.0f, Vector3.up); //pozicija_aparatzvaka, pozicija_aparatzvaka, pozicija_aparatzvaka
		}
		oruzje.transform.position = pocetna_pozicija;
		if (rotiraj_za_180_po_poziciji) oruzje.transform.rotation = pocetna_rotacija;
		promeni_poziciju = true;
	}
	void OnDisable () {
		// Parks the weapon at (200, 200, 0) before hiding it.
		oruzje.position = pozicija_za_reset;
		oruzje.gameObject.SetActive(false);		
	}
	void OnEnable () {
		StopCoroutine("PromeniPozicijuKor");
		promeni_poziciju = true;
		ubacen_u_scenu = false;
	}
	
	void UbaciUScenu () {
				
		int levo_desno=0; //0 -> -x 1 -> +x
		//setuje se i rotacija i pozicija						
		Vector3 pocetna_pozicija = new Vector3 (0.0f, 0.0f, 0.0f);
		Quaternion pocetna_rotacija = new Quaternion(0.0f,0.0f,0.0f,0.0f);
		// A click exactly at x = 0 counts as left.
		if (pozicijaklika.x > (0.0f)){
			levo_desno = 1;
		}
		else
			levo_desno = 0;
		
		if (levo_desno == 0) {
			pocetna_pozicija = leva_pozicija;
			if (rotiraj_za_180_po_poziciji) pocetna_rotacija = Quaternion.AngleAxis(0, Vector3.up); //pozicija_aparatzvaka, pozicija_aparatzvaka, pozicija_aparatzvaka
		}
		else {
			pocetna_pozicija = desna_pozicija;
			if (rotiraj_za_180_po_poziciji) pocetna_rotacija = Quaternion.AngleAxis(180.0f, Vector3.up); //pozicija_aparatzvaka, pozicija_aparatzvaka, pozicija_aparatzvaka
		}
		oruzje.transform.position = pocetna_pozicija;
		if (rotiraj_za_180_po_poziciji) oruzje.transform.rotation = pocetna_rotacija;		
		oruzje.gameObject.SetActive(true);
		ubacen_u_scenu = true;
	}
	
	void Izbacen (){ //Zove se u Health skriptu
		StopCoroutine("PromeniPozicijuKor");
		promeni_poziciju = true;
		ubacen_u_scenu = false;
		oruzje.gameObject.SetActive(false);		
	}
	
	
}
