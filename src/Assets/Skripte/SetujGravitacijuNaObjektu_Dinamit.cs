/*
 * While the body moves faster than granica_za_spavanje, adds koef_gravitacije times the normal
 * gravity force. Once it has stayed slow for br_ciklusa_pre_spavanja physics steps, it marks
 * itself asleep and notifies its parent once.
 */
using UnityEngine;

public class SetujGravitacijuNaObjektu_Dinamit : MonoBehaviour {

public bool setuj_custom_gravitaciju;
public int koef_gravitacije=1;
	private int br_ciklusa=0;
public int br_ciklusa_pre_spavanja=5;
	public bool spava=false;
	private bool kolizija=false;
public float granica_za_spavanje=0.1f;
	
	void FixedUpdate (){
	
		if(rigidbody.velocity.magnitude>granica_za_spavanje){
			spava=false;
			br_ciklusa=br_ciklusa_pre_spavanja;
		}
		
		if(br_ciklusa>0){
			br_ciklusa--;
			rigidbody.AddForce(koef_gravitacije*Physics.gravity * rigidbody.mass);
		}
		
		// Za_Misije_pocni goes out only on the step where spava first turns true. With the
		// defaults, a body that starts at rest sends it on its very first step. It is sent again
		// only after movement resets spava.
		if(br_ciklusa==0){
			if(spava!=true){//znaci da je sad prosle frame bio na nuli i tek se setuje na true
				
				transform.parent.gameObject.SendMessage("Za_Misije_pocni");
				
			}
			
			spava=true;
			
		}
	
	}
	
	void OnCollisionEnter    (Collision o){
		
		kolizija=true;
	}
	
	void OnCollisionExit    (Collision o){
		kolizija=false;
	}
}
