/*
 * Pool member that returns itself. Each enable starts a timer; after vreme_trajanja seconds the
 * object moves to osnovna_pozicija, reparents under its pool and deactivates, which makes it
 * reusable by PoolBoy. The public methods do the same return immediately.
 */
using UnityEngine;
using System.Collections;

public class PoolKapUMoru : MonoBehaviour {

	public Transform pool_iz_koga_potice;
	public Vector3 osnovna_pozicija;
	public float vreme_trajanja;
	
	void OnEnable()
	{
		// Started by name so that StopCoroutine with the same string can cancel it.
		StartCoroutine("VracajSeUBazen");
	}
	
	IEnumerator VracajSeUBazen()
	{
		yield return new WaitForSeconds(vreme_trajanja);
		transform.position = osnovna_pozicija;
		transform.parent = pool_iz_koga_potice;
		gameObject.SetActive(false);
	}
	
	public void VracajSeUBazenFja()
	{
		// Cancels the pending timed return before doing the return now.
		StopCoroutine("VracajSeUBazen");
		transform.position = osnovna_pozicija;
		transform.parent = pool_iz_koga_potice;
		gameObject.SetActive(false);
	}
	
	public void SkloniIliUnistiFja()
	{
		StopCoroutine("VracajSeUBazen");
		VracajSeUBazenFja();
	}
}
