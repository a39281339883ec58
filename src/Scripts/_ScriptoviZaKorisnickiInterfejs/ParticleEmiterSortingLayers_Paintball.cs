/*
 * On each enable, applies the sorting layer and order to the legacy particle emitter. If
 * random_pocetna_boja is set, it colours the particles using a shared colour index. It deactivates
 * the object 0.6 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ParticleEmiterSortingLayers_Paintball : MonoBehaviour {
	
	public string ime_lejera;
	public int rb_u_lejeru;
    public bool random_pocetna_boja;
	
	void OnEnable () {
		particleEmitter.renderer.sortingLayerName = ime_lejera;
		particleEmitter.renderer.sortingOrder = rb_u_lejeru;
		if(random_pocetna_boja)
		{
			Color[] colors = { Color.red,Color.cyan,Color.yellow,Color.blue,Color.green,Color.magenta,Color.white };
			// colorsback holds a darker partner for the colour at the same index in colors, and
			// both arrays have 7 entries.
			Color[] colorsback = { new Color(0.404f, 0f, 0.188f,1),new Color(0f, 0.5f, 0.5f,1),new Color(0.5f, 0.5f, 0f,1),new Color(0f, 0f, 0.5f,1),
							new Color(0f, 0.5f, 0f,1),new Color(0.5f, 0f, 0.5f,1), new Color(0.1f, 0.1f, 0.1f,1) };
		
			// The index comes from KontrolerMetka_Paintball and must be in 0..6 to fit both
			// arrays.
			int indeks = KontrolerMetka_Paintball.indeks_random_boje;
			
			// The chosen bright colour is written to the shared KontrolerMetka_Paintball.boja,
			// which Paintball_Splat reads for its tint.
			KontrolerMetka_Paintball.boja = colors[indeks];
			
			ParticleAnimator pa = GetComponent<ParticleAnimator>();
			// The five animation keys alternate bright, dark, bright, dark, bright, and the array
			// is assigned back so the animator uses the change.
			Color[] pa_colors = pa.colorAnimation;
			pa_colors[0] = colors[indeks];
			pa_colors[1] = colorsback[indeks];
			pa_colors[2] = colors[indeks];
			pa_colors[3] = colorsback[indeks];
			pa_colors[4] = colors[indeks];
			pa.colorAnimation = pa_colors;
        }

		StartCoroutine(Deaktiviraj());
	}
	
	IEnumerator Deaktiviraj()
	{
		yield return new WaitForSeconds(0.6f);
		gameObject.SetActive (false);
	}
}
