/*
 * Keeps an object inside the visible camera area. It measures a set of edge transforms against the
 * screen corners in world space and shifts the whole object back when any edge crosses out. Start
 * converts the corners once. Update starts correcting only after the parent has been seen to be
 * paterfamilias, and from then on corrects every frame.
 */
using UnityEngine;

public class DrziMotkuUnutra : MonoBehaviour 
{
	/// <summary>
	/// The shift equals an edge's overshoot, so it places that edge on the border only if the edge
	/// moves together with this transform.
	/// </summary>
	public Transform[] Ivice;
	public Transform paterfamilias;
	
	/// <summary>
	/// Once set, this flag is never cleared, so reparenting later does not stop the clamping.
	/// </summary>
	private bool postavljen = false;
	private Vector3 donjeLevoCose = new Vector3(0,0,0);
	private Vector3 gornjeDesnoCose = new Vector3(0,0,0);
	/// <summary>
	/// Extra world-space margin at the bottom, so the lower bound is donjeLevoCose.y + 0.5.
	/// </summary>
	private float visinaKolajderaZaPatos = 0.5f;
	
	void Start()
	{
		Vector3 donjeLevoScreena = new Vector3(0,0,0);
		Vector3 gornjeDesnoScreena = new Vector3(Screen.width,Screen.height,0);
		donjeLevoCose = Camera.main.ScreenToWorldPoint(donjeLevoScreena);
		gornjeDesnoCose = Camera.main.ScreenToWorldPoint (gornjeDesnoScreena);
		// Only x and y are compared, so z is zeroed.
		donjeLevoCose.z = 0;
		gornjeDesnoCose.z = 0;
	}
	
	void Update () 
	{
		if(transform.parent == paterfamilias)
			if(!postavljen)
				postavljen = true;
		
		if(postavljen)
		{
			for(int i=0; i<Ivice.Length; i++)
			{
				if(Ivice[i].position.x < donjeLevoCose.x)
				{
					// Example: an edge at x=-5.3 with the left border at -5 moves the object right
					// by 0.3.
					transform.position = new Vector3(transform.position.x + (donjeLevoCose.x - Ivice[i].transform.position.x),
					                                 transform.position.y,transform.position.z);
				}
				
				if(Ivice[i].position.y < donjeLevoCose.y + visinaKolajderaZaPatos)
				{
					Debug.Log("upada ovde gde je pozicija 1 : " + transform.position);
					// Edges are read again after every shift, so a later edge in the array sees
					// the position already corrected.
					transform.position = new Vector3(transform.position.x,
					                                 transform.position.y + (donjeLevoCose.y + visinaKolajderaZaPatos  - Ivice[i].transform.position.y),
					                                 transform.position.z);
					Debug.Log("upada ovde gde je pozicija 2 : " + transform.position);
				}
				
				if(Ivice[i].position.x > gornjeDesnoCose.x)
				{
					transform.position = new Vector3(transform.position.x - (Ivice[i].position.x - gornjeDesnoCose.x),
					                                 transform.position.y,transform.position.z);
				}
				
				if(Ivice[i].position.y > gornjeDesnoCose.y)
				{
					transform.position = new Vector3(transform.position.x,
					                                 transform.position.y - (Ivice[i].position.y - gornjeDesnoCose.y),
					                                 transform.position.z);
				}
			}
		}
	}
}
