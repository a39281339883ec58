/*
 * Puts this object's particle system on the "Lik" sorting layer, order 0, at Start.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {

	
	void Start () {
		particleSystem.renderer.sortingLayerName = "Lik";
		particleSystem.renderer.sortingOrder = 0;
	}

}
