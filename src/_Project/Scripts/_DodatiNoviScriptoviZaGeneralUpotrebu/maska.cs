/*
 * At start, puts this object's renderer on the sorting layer and order chosen in the inspector.
 */
using UnityEngine;

public class maska : MonoBehaviour 
{
	public string imeLayera;
	public int no_sortingLayer;
	
	void Start () 
	{
		renderer.sortingLayerName = imeLayera;
		renderer.sortingOrder = no_sortingLayer;
	}
}
