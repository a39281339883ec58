/*
 * Zaustavi plays the particle system and cancels any pending return; Vrati_Se stops it and
 * reparents the object to pravi_tatko four seconds later.
 */
using UnityEngine;
using System.Collections;

public class Vrati_Perca_Na_Jastuk : MonoBehaviour {
	public Transform pravi_tatko;
	
	void Vrati_Se () {
	
		particleSystem.Stop();
		StartCoroutine("VratiSe");
	}
	
	IEnumerator VratiSe ()
	{
		yield return new WaitForSeconds(4f);
		transform.parent = pravi_tatko;
	}
	
	void Zaustavi () {
		particleSystem.Play();
		StopCoroutine("VratiSe");
	}
}
