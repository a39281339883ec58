/*
 * Applies the inspector-set sorting layer name and order to this object's renderer each time it is
 * enabled.
 */
using UnityEngine;

public class SortingLayers : MonoBehaviour {

public string ime_lejera;
	public int rb_u_lejeru;
	
	// Use this for initialization
	void OnEnable ()
	{
	
		renderer.sortingLayerName=ime_lejera;
		renderer.sortingOrder=rb_u_lejeru;
		
	}
	
}
