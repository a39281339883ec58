/*
 * Keeps every direct child of this object inside the camera's visible world rectangle. Start
 * converts the screen corners to world coordinates only once. Each Update checks every child on
 * both axes and snaps an escaped child to 2 world units inside the border it crossed.
 */
using UnityEngine;

public class DrziOruzjeUnutra : MonoBehaviour 
{
	private Vector3 donjeLevoCose = new Vector3(0,0,0);
	private Vector3 gornjeDesnoCose = new Vector3(0,0,0);
	
	void Start()
	{
		Vector3 donjeLevoScreena = new Vector3(0,0,0);
		Vector3 gornjeDesnoScreena = new Vector3(Screen.width,Screen.height,0);
		donjeLevoCose = Camera.main.ScreenToWorldPoint(donjeLevoScreena);
		gornjeDesnoCose = Camera.main.ScreenToWorldPoint (gornjeDesnoScreena);
		donjeLevoCose.z = 0;
		gornjeDesnoCose.z = 0;
	}
	
	void Update () 
	{
		for(int i=0; i<transform.childCount; i++)
		{
			// Example: with the left border at -5, a child at x=-6 is moved to x=-3.
			if(transform.GetChild(i).position.x < donjeLevoCose.x)
			{
				transform.GetChild(i).position = new Vector3(donjeLevoCose.x+2, transform.GetChild(i).position.y, 
				                                     transform.GetChild(i).position.z);
			}
			
			if(transform.GetChild(i).position.y < donjeLevoCose.y)
			{
				transform.GetChild(i).position = new Vector3(transform.GetChild(i).position.x,
				                                  donjeLevoCose.y+2, 
				                                  transform.GetChild(i).position.z);
			}
			
			// The checks run in the order left, bottom, right, top on the live position, so a
			// child that escapes past a corner is corrected on both axes in the same frame.
			if(transform.GetChild(i).position.x > gornjeDesnoCose.x)
			{
				transform.GetChild(i).position = new Vector3(gornjeDesnoCose.x-2, 
				                                             transform.GetChild(i).position.y, 
				                                             transform.GetChild(i).position.z);
			}
			
			if(transform.GetChild(i).position.y > gornjeDesnoCose.y)
			{
				transform.GetChild(i).position = new Vector3(transform.GetChild(i).position.x, 
				                                             gornjeDesnoCose.y-2, 
				                                             transform.GetChild(i).position.z);
			}
		}
	}
}
