/*
 * On each enable, applies the sorting layer and order from the inspector to the legacy particle
 * emitter's renderer, then turns the object off 0.6 seconds later, so each activation shows a
 * short burst.
 */
using UnityEngine;
using System.Collections;

public class ParticleEmiterSortingLayers : MonoBehaviour {

	public string ime_lejera;
	public int rb_u_lejeru;

	void OnEnable () {
		particleEmitter.renderer.sortingLayerName = ime_lejera;
		particleEmitter.renderer.sortingOrder = rb_u_lejeru;
		StartCoroutine(Deaktiviraj());
	}

	IEnumerator Deaktiviraj()
	{
		yield return new WaitForSeconds(0.6f);
		gameObject.SetActive (false);
	}
}
