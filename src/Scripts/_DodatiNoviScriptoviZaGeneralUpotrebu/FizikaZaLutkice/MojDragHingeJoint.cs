/*
 * Lets the player grab a rigidbody with the mouse or the first touch and drag it through a
 * HingeJoint on the dragger object. While input is held, the dragger follows the pointer. On the
 * first raycast hit, the joint is anchored at the hit point and connected to that body. Releasing
 * the input disconnects it, and nothing happens while the dragger is inactive.
 */
using UnityEngine;

public class MojDragHingeJoint : MonoBehaviour 
{
	public GameObject dragger;
	public bool forTouchScreen;
	
	private HingeJoint springJoint;
	private bool dragging;
	
	void Start()
	{
		springJoint = dragger.GetComponent<HingeJoint>();
	}

	void Update () 
	{
		if(dragger.activeInHierarchy == true)
		{
			// forTouchScreen picks the input source: any touch counts as held, otherwise the left
			// mouse button does.
			if(forTouchScreen ? Input.touchCount > 0 : Input.GetMouseButton(0))
			{
				Vector3 mousePosition;
				//UZECU POZICIJU OD TOUCHA
				if(forTouchScreen)
				{
					// The pointer is converted with this object's own camera, while the raycast
					// below uses Camera.main and Input.mousePosition.
					mousePosition = camera.ScreenToWorldPoint(Input.GetTouch(0).position);
				}
				else 
				{
					mousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
				}
				
				springJoint.transform.position = mousePosition;	
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
				RaycastHit hit;		
				if (Physics.Raycast(ray,out hit))
				{
					// The dragging flag keeps the first grabbed body attached until release, so
					// sweeping over other colliders does not switch targets.
					if (hit.collider && !dragging)  
					{			
						//Attach JOINT to hit.rigidbody
						springJoint.anchor = springJoint.transform.InverseTransformPoint(hit.point);
						springJoint.connectedAnchor = hit.transform.InverseTransformPoint(hit.point);
						springJoint.connectedBody = hit.collider.rigidbody;
						dragging = true;
					}
				}
			}
			else
			{
				//Release the joint
				if(springJoint) 
				{
					springJoint.connectedBody = null;
				}
				// Clearing the flag lets the next press grab a new body.
				dragging = false;	
			}
		}
	}
}
