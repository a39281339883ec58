/*
 * On enable, sets the ParticleSystem renderer's sorting layer and order. If random_pocetna_boja is
 * set, it picks the start colour from a seven-colour list using the shared index, and it never
 * deactivates itself.
 */
using UnityEngine;

public class ParticlesSortingLayers_Paintball : MonoBehaviour {
	
	public string ime_lejera;
	public int rb_u_lejeru;
    public bool random_pocetna_boja;
	
	void OnEnable () 
	{
		particleSystem.renderer.sortingLayerName = ime_lejera;
		particleSystem.renderer.sortingOrder = rb_u_lejeru;
		if(random_pocetna_boja)
		{
			Color[] colors = { Color.red,Color.cyan,Color.yellow,Color.blue,Color.green,Color.magenta,Color.white };
			// KontrolerMetka_Paintball.indeks_random_boje must be in 0..6.
			particleSystem.startColor = colors[KontrolerMetka_Paintball.indeks_random_boje];
		}
    }
}
