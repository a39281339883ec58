/*
 * Drops the Motka object where the player clicks on the kolajderZaPucanje collider, then checks
 * its position every frame. Once it leaves a square of ±30 units around the origin, the
 * namestenamotka flag clears, so the next click on the collider can place it again.
 */
using UnityEngine;

public class KontrolerMotke : MonoBehaviour {


	
	public Transform kolajderZaPucanje;
	public GameObject Motka;
	public Transform holderZaAktivnuMotku; 
	
	bool namestenamotka = false;
	float granicaRotacije;
	
	Vector3 pozicijaklika = new Vector3 (0, 0, 0);
	
	bool kliknutamotka = false;
	
	void OnEnable(){
		
	}
	
	void Update(){
		if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			// The namestenamotka check stops a second click from moving the Motka while it is
			// still inside the area.
			if (Physics.Raycast(ray, out hit) && namestenamotka == false && hit.transform == kolajderZaPucanje)
			{
				
				namestenamotka=true;
				
				pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// z is set to zero so the Motka is placed in the z=0 plane, whatever depth
				// ScreenToWorldPoint returns.
				pozicijaklika.z = 0;
				
				UbaciMotkuUScenu();
				
			}
			
		}
		
		if(kliknutamotka){
			
			
		} 
		
		if(namestenamotka){
			ProveriDalJeUnutra();
		}
		
		if (Input.GetMouseButtonUp (0)) {
			
		}
	}
	
	void UbaciMotkuUScenu(){
		Motka.transform.position = pozicijaklika;
		
		Motka.rigidbody.isKinematic = false;
		Motka.rigidbody.useGravity = true;




		Motka.transform.parent = holderZaAktivnuMotku;

		Motka.SendMessage ("Ubacivanje_Motke");
	}
	
	void NamestiMotku(){
	}
	void ProveriDalJeUnutra(){
		
		
		// The bounds are strict: at x = 30 exactly the Motka counts as outside and the flag is
		// cleared.
		if (Motka.transform.position.x < 30 && Motka.transform.position.x > -30 && Motka.transform.position.y <30 && Motka.transform.position.y > -30) {
			
		} else {
			
			namestenamotka = false;
		}
	}
	
	
	void Naciljaj(){
	}
	void RotirajPusku(){
	}
	
	void ProbajPucanje(){
	}
	
	void Pucaj(){
	}
}
