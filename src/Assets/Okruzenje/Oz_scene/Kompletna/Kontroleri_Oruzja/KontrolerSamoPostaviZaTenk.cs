/*
 * A click on kolajderZaPucanje places the weapon once per enable: it moves the weapon under
 * pater_familias, optionally faces it by click side, sets its local position and plays an arrival
 * sound. On disable, it passes Time.time to pater_familias through VratiOruzje.
 */
using UnityEngine;

public class KontrolerSamoPostaviZaTenk : MonoBehaviour {
	public Transform pater_familias;
	private Vector3 pozicijaklika = new Vector3(0,0,0);
	public Transform kolajderZaPucanje;

	public GameObject oruzje;
	private float vreme;
	public bool ubacen_u_scenu;

	public bool zvuk;
	public GameObject objekat_sa_skriptom_kontrole_zvuka;

	public bool setuj_osnovnu_poziciju = true;
	public Vector3 osnovna_pozicija = new Vector3(-48,-14.5f,0);
	public bool rotiraj_u_odnosu_na_polozaj_klika = true;
	
	void Start () {
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik){		
			Ray raz = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;		
			if(Physics.Raycast(raz,out hit) && hit.transform == kolajderZaPucanje){
				pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
				pozicijaklika.z = 0;
				if(!ubacen_u_scenu)
					UbaciUScenu();
				}
			}
		}
	
	void UbaciUScenu(){
		oruzje.transform.parent = pater_familias;
		// Deactivating before repositioning and activating after makes the weapon's components run
		// OnDisable and OnEnable again.
		oruzje.SetActive(false);	
		
		if(rotiraj_u_odnosu_na_polozaj_klika)	{
			// A click at x > 0 turns pater_familias 180 degrees about Y, and any other click
			// resets it to 0.
			if(pozicijaklika.x > 0)
				pater_familias.transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
			else
				pater_familias.transform.rotation =  Quaternion.AngleAxis(0,Vector3.up);
		}
		if(setuj_osnovnu_poziciju){
			oruzje.transform.localPosition = osnovna_pozicija;
		}
		oruzje.SetActive(true);
		
		ubacen_u_scenu = true;	
		if(zvuk && EkranSettings.zvuk){
			objekat_sa_skriptom_kontrole_zvuka.SendMessage("Pusti_zvuk_dolaska");
		}
		
	}
		
	void OnEnable(){
		ubacen_u_scenu = false;
		vreme = 0;
	}
	
	void OnDisable(){

		// This time in seconds since startup is clamped in Vraca_Oruzje to the clip length.
		vreme = Time.time;
		if(zvuk && EkranSettings.zvuk && objekat_sa_skriptom_kontrole_zvuka!=null){
			objekat_sa_skriptom_kontrole_zvuka.SendMessage("Pusti_zvuk_dolaska",SendMessageOptions.DontRequireReceiver);
		}
		
		if(pater_familias != null)
			pater_familias.gameObject.SendMessage("VratiOruzje",vreme,SendMessageOptions.DontRequireReceiver);
	
	}
}
