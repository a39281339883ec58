/*
 * Grabs the first "lutka"-tagged body it hits by attaching it to its SpringJoint, then disables
 * its own collider. Enabling or disabling releases the body and anchors the joint at the parent's
 * position.
 */
using UnityEngine;

public class KontrolerHvatacZombiRuka : MonoBehaviour {

	private SpringJoint springJoint;
	
	private bool uhvacen;
	
	void OnEnable(){
		uhvacen = false;
		collider.enabled = true;
		springJoint = transform.GetComponent<SpringJoint>();
		springJoint.connectedAnchor = transform.parent.position;
		springJoint.connectedBody = null;
		
	}
	
	void OnCollisionEnter(Collision o){
		if(!uhvacen && o.gameObject.CompareTag("lutka")){
			uhvacen = true;	
			collider.enabled = false;						
			springJoint.connectedBody = o.rigidbody;			
		}

	}
	
	void OnDisable(){
		uhvacen = false;
		collider.enabled = true;
		springJoint = transform.GetComponent<SpringJoint>();
		springJoint.connectedAnchor = transform.parent.position;
		springJoint.connectedBody = null;
		
		
	}
	

}
