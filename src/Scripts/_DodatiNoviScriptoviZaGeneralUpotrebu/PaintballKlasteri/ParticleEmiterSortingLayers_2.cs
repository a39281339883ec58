/*
 * On each enable, applies the sorting layer and order from the inspector to the renderer of the
 * legacy particle emitter.
 */
using UnityEngine;

public class ParticleEmiterSortingLayers_2 : MonoBehaviour {
	
	public string ime_lejera;
	public int rb_u_lejeru;
	
	void OnEnable () {
		particleEmitter.renderer.sortingLayerName = ime_lejera;
		particleEmitter.renderer.sortingOrder = rb_u_lejeru;

	}
}
