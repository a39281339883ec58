/*
 * Lets the player grab physics bodies with the mouse or the first touch by linking a SpringJoint
 * on the dragger object to whatever the cursor ray hits. Update only records a press; FixedUpdate
 * consumes it, moves the dragger to the pointer, raycasts and, on a fresh press, attaches the
 * joint to a mace part or to an object tagged "lutka". While a body is held, physics runs at a
 * 0.01 s step; releasing restores 0.02 s and detaches the body. Before each grab and on release,
 * every mace variant is sent "Deaktiviraj", so only the newly grabbed one gets "Aktiviraj".
 */
using UnityEngine;

public class MojDrag : MonoBehaviour 
{
	public GameObject dragger;
	public bool forTouchScreen;

	public Transform Mac;
	public Transform VatreniMac;
	public Transform Buzdovan;
	public Transform BuzdovanDrska;
	public Transform BuzdovanUpgrade1;
	public Transform BuzdovanUpgrade2;
	public Transform BuzdovanUpgrade3;
	public Transform BuzdovanUpgradeDrska;
	public Transform[] Ostalo_za_Drag;
	public GameObject Tutorial_GO;

	private SpringJoint springJoint;
	/// <summary>
	/// True from a successful attach until the button or touch is released; it blocks a second
	/// attach while one body is held.
	/// </summary>
	private bool dragging;
	/// <summary>
	/// Press latched by Update for the next FixedUpdate, which clears it after reading.
	/// </summary>
	private bool pritisnuto;
	/// <summary>
	/// Set by FixedUpdate and cleared at the end of Update, so it tells Update whether a physics
	/// step already ran this frame.
	/// </summary>
	private bool fiksni_korak;
	
	void Start()
	{
		springJoint = dragger.GetComponent<SpringJoint>();
	}

	void Update()
	{
		// A press is latched only when no physics step ran this frame, because such a step already
		// saw GetMouseButtonDown itself; otherwise the next step, in a later frame, would miss the
		// one-frame down event.
		if(!fiksni_korak && (forTouchScreen ? (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) : Input.GetMouseButtonDown(0)))
		{
			pritisnuto = true;
		}
		fiksni_korak = false;
	}

	void FixedUpdate () 
	{
		bool pritisak = pritisnuto;
		pritisnuto = false;
		fiksni_korak = true;
		// While the dragger is inactive nothing runs, not even release, so dragging keeps its
		// value.
		if(dragger.activeInHierarchy == true)
		{
			if(forTouchScreen ? Input.touchCount > 0 : Input.GetMouseButton(0))
			{
				Vector3 mousePosition;
				//UZECU POZICIJU OD TOUCHA
				if(forTouchScreen)
				{
					mousePosition = camera.ScreenToWorldPoint(Input.GetTouch(0).position);
				}
				else 
				{
					mousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
				}
				
				springJoint.transform.position = mousePosition;	
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
				RaycastHit hit;		
				if(Physics.Raycast(ray,out hit))
				{
					if(pritisak || (forTouchScreen ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0)))
					{
						if (hit.collider && !dragging)  
						{		
							IskljuciStatickePromenljive();
							if(hit.transform == Mac)
							{
								
							}
							else if(hit.transform == VatreniMac)
							{
								
							}
							else if(hit.transform == Buzdovan || hit.transform == BuzdovanDrska)
							{
								//Attach JOINT to hit.rigidbody
								//FASTER
								Time.fixedDeltaTime = 0.01f;
								
								// Moves the handle onto the hit part before attaching, so the
								// fixed anchors line up with where the player clicked.
								BuzdovanDrska.transform.position = hit.transform.position;
								springJoint.anchor = new Vector3(0,0,147);
								springJoint.connectedAnchor = new Vector3(-0.8f,0,-3.1f);
								springJoint.connectedBody = BuzdovanDrska.rigidbody;
								
								PromeniLejerZaKoliziju(hit.transform,true);
								Buzdovan.SendMessage("Aktiviraj",SendMessageOptions.DontRequireReceiver);
								dragging = true;
							}
							else if(hit.transform == BuzdovanUpgrade1 || hit.transform == BuzdovanUpgrade2 
							        || hit.transform == BuzdovanUpgrade3 || hit.transform == BuzdovanUpgradeDrska)
							{
								//Attach JOINT to hit.rigidbody
								//FASTER
								Time.fixedDeltaTime = 0.01f;
								
								BuzdovanUpgradeDrska.transform.position = hit.transform.position;
								springJoint.anchor = new Vector3(0,0,147);
								springJoint.connectedAnchor = new Vector3(-0.8f,0,-3.1f);
								springJoint.connectedBody = BuzdovanUpgradeDrska.rigidbody;
								
								PromeniLejerZaKoliziju(hit.transform,true);
								BuzdovanUpgrade1.SendMessage("Aktiviraj",SendMessageOptions.DontRequireReceiver);
								BuzdovanUpgrade2.SendMessage("Aktiviraj",SendMessageOptions.DontRequireReceiver);
								BuzdovanUpgrade3.SendMessage("Aktiviraj",SendMessageOptions.DontRequireReceiver);
								dragging = true;
							}
							else if(hit.transform.gameObject.CompareTag("lutka"))
							{
								//Attach JOINT to hit.rigidbody
								//FASTER
								Time.fixedDeltaTime = 0.01f;
								
								// Anchors are set at the hit point in both local spaces, so the
								// spring starts with both ends at the same world point and pulls
								// from where the body was touched.
								springJoint.anchor = springJoint.transform.InverseTransformPoint(hit.point);
								springJoint.connectedAnchor = hit.transform.InverseTransformPoint(hit.point);
								springJoint.connectedBody = hit.collider.rigidbody;
								dragging = true;
								//FOR TUTORIAL
								if(Tutorial.kraj_tutoriala == false)
								{
									Tutorial_GO.SendMessage("Kliknuo_Na_Lika");
								}
							}
						}
					}
				}
			}
			else
			{
				//Release the joint
				if(springJoint && dragging) 
				{
					// Returns to the 0.02 s step, that is 50 physics steps per second instead of
					// 100 during a drag.
					Time.fixedDeltaTime = 0.02f;
					IskljuciStatickePromenljive();
					springJoint.connectedBody = null;
				}
				dragging = false;	
			}
		}
	}
	
	
	/// <summary>
	/// Attaches the given body with the same fixed anchors as the mace and marks it as dragged, so
	/// the normal release path later detaches it; the time step is left unchanged.
	/// </summary>
	public void Prijavljuje_se_za_drag(Transform transform_sa_rigidbodijem)
	{
		springJoint.anchor = new Vector3(0,0,147);
		springJoint.connectedAnchor = new Vector3(-0.8f,0,-3.1f);
		springJoint.connectedBody = transform_sa_rigidbodijem.rigidbody;
		dragging = true;
	}
	
	private void IskljuciStatickePromenljive()
	{
		Buzdovan.SendMessage("Deaktiviraj",SendMessageOptions.DontRequireReceiver);
		BuzdovanUpgrade1.SendMessage("Deaktiviraj",SendMessageOptions.DontRequireReceiver);
		BuzdovanUpgrade2.SendMessage("Deaktiviraj",SendMessageOptions.DontRequireReceiver);
		BuzdovanUpgrade3.SendMessage("Deaktiviraj",SendMessageOptions.DontRequireReceiver);
	}
	
	
	private void PromeniLejerZaKoliziju(Transform tr, bool na_sobu)
	{
	}
}
