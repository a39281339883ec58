/*
 * Destroys its game object vreme_unistenja seconds (2.5 by default) after Start.
 */
using UnityEngine;

public class DestroyObjectTimed : MonoBehaviour {

	public float vreme_unistenja = 2.5f; //kanda prazni RAM
	
	void Start () {
		Destroy(gameObject, vreme_unistenja);
	}
	
	void Update () {
				
	}
}
