/*
 * Plays the weapon's first-child animation backwards from the given time, then resets the clip,
 * deactivates the weapon, clears ubacen_u_scenu on tatko and reparents the weapon.
 */
using UnityEngine;
using System.Collections;

public class KontrolerZaTatkaOdTenka : MonoBehaviour {
	public Transform tatko;
	public Transform oruzje;
	public string ime_animacije;
	public bool vraca_se;

	void Update () {
	
	}
	
	void VratiOruzje(float vreme){
		StartCoroutine("Vraca_Oruzje",vreme);
	}
	
	IEnumerator Vraca_Oruzje(float vreme){
		
		
		// Example: vreme 1.5 with a 1.0 second clip starts at 1.0, and at speed -1.5 it reaches
		// the start after about 0.67 seconds, but the wait is 1.0.
		if(vreme > oruzje.GetChild(0).animation[ime_animacije].length)
			vreme = oruzje.GetChild(0).animation[ime_animacije].length;
			
		oruzje.GetChild(0).animation[ime_animacije].time = vreme;
		oruzje.GetChild(0).animation[ime_animacije].speed = -1.5f;		
		oruzje.GetChild(0).animation.Play(ime_animacije);
		
		yield return new WaitForSeconds(vreme);
		
		oruzje.GetChild(0).animation[ime_animacije].speed = 1;	
		oruzje.GetChild(0).animation[ime_animacije].time = 0f;
		
		oruzje.gameObject.SetActive(false);
		tatko.GetComponent<KontrolerSamoPostaviZaTenk>().ubacen_u_scenu = false;
		oruzje.parent = tatko;
	}
}
