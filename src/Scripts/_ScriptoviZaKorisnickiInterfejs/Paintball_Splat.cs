/*
 * On enable, resets the parent's local rotation and the first child's local position, restarts
 * Splat_Fade from time 0, and tints the child's sprite with KontrolerMetka_Paintball.boja.
 */
using UnityEngine;

public class Paintball_Splat : MonoBehaviour {

	public int r_b_order_in_layer;
	public string ime_lejera = string.Empty;
	
	void OnEnable()
	{
		transform.parent.localRotation = new Quaternion(0, 0, 0, 0);
		transform.GetChild(0).localPosition = Vector3.zero;
		transform.GetChild(0).animation["Splat_Fade"].time = 0;
		transform.GetChild(0).animation.Play("Splat_Fade"); 
		transform.GetChild(0).GetComponent<SpriteRenderer>().color = KontrolerMetka_Paintball.boja;
	}
}
