/*
 * Handles an item popped out of a box. On enable, it shows only the child model matching the saved
 * "dobijeni_item" index and flings itself with a random impulse. A mouse release over it plays a
 * sound, adds to the inventory stored in PlayerPrefs, spawns stars, and returns the object
 * inactive to tatko. Counts live in one 34-slot array in memory, stored as a 20-entry weapon array
 * and a 14-entry character array.
 */
using UnityEngine;

public class SkriptaZaIteme : MonoBehaviour {

	private int indeks_itema;
	public GameObject partikli;

	//zvezdice
	public PoolBoy Partikli_Na_Klik;
	public GameObject KontrolerInterfejs;
	public GameObject Tutorial_GO;
	public Transform tatko;
	
	//za sound skripta
	public GameObject Kontroler_zvuka;
	
	/// <summary>
	/// Slots 0 to 19 map to "itemi_inventar" and slots 20 to 33 map to "itemi_inventar_za_likove".
	/// indeks_itema indexes this combined range.
	/// </summary>
	int[] kolicine_itema=new int[34];

	const int broj_itema_za_oruzja=20;
	const int broj_itema_za_likove=14;
	
	// velocity za itemi prilikom izbacivanja u kutiji
	Vector3 impuls= new Vector3(0, 15, 0);
	
	// Use this for initialization
	void Start ()
	{
		
	
	}
	
	// Update is called once per frame
	void Update ()
		{
	
		if(Input.GetMouseButtonDown(0)){

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				
			}

		}

		else if(Input.GetMouseButtonUp(0)){
			
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform==this.transform){
					
					
					Kontroler_zvuka.SendMessage("Pusti_Zvuk_Skupljen_Item");
					
					KliknutItem();
					
				}
			}

		}
	}

	void OnEnable(){
		//enable kad se ubace osobine u objekat
		indeks_itema=PlayerPrefs.GetInt("dobijeni_item",0);//po default 0

		LupiSilu();

		// Only the child at position indeks_itema stays active. An index at or beyond childCount
		// leaves every child hidden.
		for(int i=0;i<transform.childCount;i++){
			
			if(i!=indeks_itema){
				transform.GetChild(i).gameObject.SetActive(false);
			} else{
				transform.GetChild(i).gameObject.SetActive(true);
			}
			
			
		}
		
		partikli.SetActive(true);
	}   
	
	private void Ucitaj_Kolicine_Itema(){

		// Rereads both stored arrays before every change, so the in-memory counts match what is
		// saved when the increment is applied.
		int[] temp=PlayerPrefsX.GetIntArray("itemi_inventar", 0, broj_itema_za_oruzja);
		for(int i=0; i<broj_itema_za_oruzja; i++){
			kolicine_itema[i]=temp[i];
		}

		int[] temp2=PlayerPrefsX.GetIntArray("itemi_inventar_za_likove", 0, broj_itema_za_likove);
		
		for(int i=broj_itema_za_oruzja;i< kolicine_itema.Length; i++){
			
			kolicine_itema[i]=temp2[i-broj_itema_za_oruzja];
			
		}

	}
		
	private void KliknutItem(){
		
		// After the tutorial, a click adds one of the shown item. During the tutorial, a fixed
		// bundle is granted instead (three of slot 0, two each of slots 15 and 3), and the
		// inventory is opened through the tutorial and interface objects.
		if(Tutorial.kraj_tutoriala){
			Ucitaj_Kolicine_Itema();
			kolicine_itema[indeks_itema]++;
			Osvezi_nizove_u_memoriji();
			
			Aktiviraj_Partikle();
			Vrati_Objekat_Na_Mesto();
		}else{
			Ucitaj_Kolicine_Itema();
			kolicine_itema[0] += 3;
			kolicine_itema[15] += 2;
			kolicine_itema[3] += 2;
			Osvezi_nizove_u_memoriji();
			Aktiviraj_Partikle();
			Otvori_Interfejs();
			Vrati_Objekat_Na_Mesto();
		}
		
	}
	
	private void Aktiviraj_Partikle(){
		//zvezdice
		Partikli_Na_Klik.Aktiviraj(transform.position);
	}
	
	private void Otvori_Interfejs(){
		
		Tutorial_GO.SendMessage ("Kliknuto_Drvo");
		KontrolerInterfejs.SendMessage ("Otvori_Inventar");
	
	}
	
	/// <summary>
	/// Inverse of Ucitaj_Kolicine_Itema: splits the 34 counts back into the two stored arrays, so
	/// both methods must change together if either size changes.
	/// </summary>
	private void Osvezi_nizove_u_memoriji(){

		int[] temp= new int[broj_itema_za_oruzja];
		for(int i=0;i<broj_itema_za_oruzja;i++){
			temp[i]=kolicine_itema[i];
		}

		int[] temp2= new int[broj_itema_za_likove];
		
		for(int i=broj_itema_za_oruzja;i< kolicine_itema.Length; i++){
			
			temp2[i-broj_itema_za_oruzja]=kolicine_itema[i];
			
		}


		PlayerPrefsX.SetIntArray("itemi_inventar", temp);
		PlayerPrefsX.SetIntArray("itemi_inventar_za_likove", temp2);

	}
	
	
	void Vrati_Objekat_Na_Mesto(){
		//vrati ga na mesto uklanjajuci ga iz kontajnera
		transform.parent=tatko;
		partikli.SetActive(false);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The upward impulse is 15 and the sideways one is random between -100 and 100, so the
	/// sideways push usually exceeds the upward one.
	/// </summary>
	void LupiSilu(){
	
			impuls.x=Random.Range(-100f,100f);
			rigidbody.AddForce(impuls,ForceMode.Impulse);
	
	}
	
}
