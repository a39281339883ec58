/*
 * Lets the player press on kolajderZaPucanje to show oruzje at the touch point, drag it while
 * holding, and release to hide it. While the weapon is held, Naciljaj turns it to face Ragdoll.
 * ubacenoOruzje carries the held state from the press to the release.
 */
using UnityEngine;

public class KontrolerTapHoldAim : MonoBehaviour {


	public Transform kolajderZaPucanje;
	
	private bool ubacenoOruzje;
	
	public GameObject oruzje;
	
	public Transform Ragdoll;
	
	private Vector3 pozicijaklika=new Vector3(0,0,0);
	
	private Vector3 pozicijaOruzjaReset=new Vector3(200,200,0);
	
	private float kolicnik=1;
	
	private Vector3 rotacija=new Vector3(0,0,0);

	private float ugaoparametar;
	
	private float vrednost_razlike=4;
	
	private float d_granica;
	
	public Vector3 lokRotacijaSLeva=new Vector3(0,0,20);
	
	public Vector3 lokRotacijaSDesna=new Vector3(0,180,20);





	// Use this for initialization
	void Start () {
	}

	void Update(){

		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
		{
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;

			if(Physics.Raycast(ray, out hit) && hit.transform==kolajderZaPucanje){
				
				pozicijaklika=Camera.main.ScreenToWorldPoint(Input.mousePosition);

				// Zeroing z keeps the weapon on the ragdoll's plane.
				pozicijaklika.z=0;

				UbaciOruzjeUScenu();

				ubacenoOruzje=true;
			}
		}

		else if(Input.GetMouseButtonUp(0) && ubacenoOruzje)
		{
			IzbaciOruzje();
			
			ubacenoOruzje=false;
		}
		
		else if(ubacenoOruzje)
		{
			VoziOruzjePoEkranu();
		}
	}


	void VoziOruzjePoEkranu()
	{
		pozicijaklika=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		pozicijaklika.z=0;
		
		oruzje.transform.position=pozicijaklika;

		Naciljaj();
	}


	void OnEnable()
	{
		d_granica=0;
	}



	void Naciljaj()
	{
		// d_granica makes a ±4 band around the ragdoll's x. The side switches only after the
		// finger moves 4 units past it, and inside the band the inner checks leave the previous
		// rotation unchanged.
		if(pozicijaklika.x>Ragdoll.position.x-d_granica)
		{
			d_granica=vrednost_razlike;

			if(pozicijaklika.x>Ragdoll.position.x)
			{
				rotacija.y=180;

				// 57.3 converts the slope's arctangent to degrees. For example, a finger at
				// (+1,+1) from the ragdoll gives kolicnik 1 and 45°, which becomes z = −45 on the
				// right side.
				kolicnik=(Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x-pozicijaklika.x);

				rotacija.z=-57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			}
		}
		else
		{
			d_granica=-vrednost_razlike;

			if(pozicijaklika.x<Ragdoll.position.x)
			{
				rotacija.y=0;

				kolicnik=(Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x-pozicijaklika.x);

				rotacija.z=57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			}
		}

		oruzje.transform.localEulerAngles=rotacija;
	}


	void UbaciOruzjeUScenu()
	{
		oruzje.transform.position=pozicijaklika;

		RotirajPoPozicijiLutke();

		oruzje.SetActive(true);
	}
	
	
	void IzbaciOruzje()
	{
		// The weapon is parked off-screen before it is disabled.
		oruzje.transform.position=pozicijaOruzjaReset;
		
		oruzje.SetActive(false);
	}
	

	
	void RotirajPoPozicijiLutke()
	{
	}

}
