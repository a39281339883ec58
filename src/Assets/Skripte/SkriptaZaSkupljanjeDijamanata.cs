/*
 * Handles a diamond tossed out of a box. When enabled, it falls under physics after a random
 * impulse. Once pressed, it turns kinematic and flies toward the interface diamond counter,
 * trailed by stars. On arrival, it tells tatko's parent to add one diamond, bursts stars at the
 * target, and returns inactive to tatko.
 */
using UnityEngine;

public class SkriptaZaSkupljanjeDijamanata : MonoBehaviour {

	bool kliknut_dijamant=false;
	Vector3 krajnja_poz_dijamanta=new Vector3(0,0,0);
	
	//za animaciju sortiranja lejera
	public Transform dijamanti_u_interfejsu;
	
	//zvezdice
	public PoolBoy zvezdice_prate;
	public PoolBoy zvezdice_efekat;
	
	public Transform tatko;
	
	//za sound skripta
	public GameObject Kontroler_zvuka;

	
	// velocity za novcice prilikom izbacivanja u kutiji
	Vector3 impuls= new Vector3(0, 100, 0);

	
	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(Input.GetMouseButton(0)){

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)){
				
				
				// GetMouseButton is true on every held frame, so kliknut_dijamant limits the
				// trailing stars and the click sound to once per flight.
				if(hit.transform==this.transform && kliknut_dijamant==false){
					kliknut_dijamant=true;
					zvezdice_prate.Aktiviraj_i_Parentuj(transform.position,transform);
					
					if(EkranSettings.zvuk)
						Kontroler_zvuka.SendMessage("Klik_Na_Novcic");
					
				}
				
			}

		}
		
		if(kliknut_dijamant){
			
			
			rigidbody.useGravity=false;
			rigidbody.isKinematic=true;
			// Moves at most 1.5 units per frame, independent of frame time. Arrival is accepted
			// within 1 unit of the target.
			transform.position=Vector3.MoveTowards (transform.position, krajnja_poz_dijamanta, 1.5f);
			
			if((krajnja_poz_dijamanta-transform.position).magnitude<1){
			
				kliknut_dijamant=false;
				
				Kliknutdijamant();
				
			}


		}

		
		
	}
	
	void OnEnable(){
		
		kliknut_dijamant=false;
		
		krajnja_poz_dijamanta=dijamanti_u_interfejsu.transform.position;		
		// The target is read from the counter on every enable, and its z is forced to 0 whatever
		// the counter's depth.
		krajnja_poz_dijamanta.z=0;

		
		rigidbody.useGravity=true;
		rigidbody.isKinematic=false;
		
		LupiSilu();
		
	}
	
	private void Kliknutdijamant(){

		if(EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Pusti_Zvuk_Skupljen_Dijamant");
		}
		
		
		// Detaching child 1 before deactivation keeps it out of the hierarchy that is about to be
		// disabled.
		if(transform.childCount>1){//znaci da ima unutra i decu zvezdice
			
			transform.GetChild(1).parent=null;
			
		}
		
		tatko.parent.gameObject.SendMessage("DodajDijamant",1);
		Aktiviraj_Partikle(krajnja_poz_dijamanta);
		
		Vrati_Objekat_Na_Mesto();
		
	}
	
	
	private void Aktiviraj_Partikle(Vector3 pozicija_p){
	
		zvezdice_efekat.Aktiviraj(pozicija_p);
		
	}
	
	
	void Vrati_Objekat_Na_Mesto(){
		//vrati ga na mesto uklanjajuci ga iz kontajnera
		transform.parent=tatko;
		
		gameObject.SetActive(false);
		
	}
	
	void LupiSilu(){
		
		impuls.x=Random.Range(-70f,70f);
		rigidbody.AddForce(impuls,ForceMode.Impulse);
		
	}
		
}
