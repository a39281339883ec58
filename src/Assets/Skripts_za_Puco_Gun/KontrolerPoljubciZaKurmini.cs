/*
 * Returns the object to tatko at its stored local position and rotation and deactivates it, either
 * after vreme_korutine minus one second once StartujKorutinu is called, or at once through
 * SkloniIliUnistiFja.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPoljubciZaKurmini : MonoBehaviour {

	public Transform tatko;
	




	public Vector3 osnovna_lokalna_pozicija=new Vector3(0,0,0);
	public float vreme_korutine=10;
	public Vector3 osnovna_lokalna_rotacija=new Vector3(0,0,0);

	public void StartujKorutinu()
	{
		StartCoroutine("SkloniIliUnisti");
	}

	IEnumerator SkloniIliUnisti()
	{		
		// With the default of 10 this waits 9 s.
		yield return new WaitForSeconds(vreme_korutine-1);
		transform.parent=tatko;
		transform.localPosition=osnovna_lokalna_pozicija;
		transform.localRotation=Quaternion.Euler(osnovna_lokalna_rotacija);
		gameObject.SetActive(false);
	}
	public void SkloniIliUnistiFja()
	{
		// Cancels the pending timed return so the object is not reset again later.
		StopCoroutine("SkloniIliUnisti");
		transform.parent=tatko;
		transform.localPosition=osnovna_lokalna_pozicija;
		transform.localRotation=Quaternion.Euler(osnovna_lokalna_rotacija);
		gameObject.SetActive(false);

	}
}
