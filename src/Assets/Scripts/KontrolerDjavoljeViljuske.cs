/*
 * Returns this object to a fixed local pose under tatko. The coroutine does this after a
 * ten-second wait, and SkloniIliUnistiFja cancels any pending wait and does it immediately.
 */
using UnityEngine;
using System.Collections;

public class KontrolerDjavoljeViljuske : MonoBehaviour {
	
	public Transform tatko;
	
	public float vreme_korutine=10;

	public Vector3 osnovna_lokalna_pozicija=new Vector3(0,0,0);
	
	public void StartujKorutinu()
	{
		StartCoroutine("SkloniIliUnisti");
	}
	
	
	IEnumerator SkloniIliUnisti()
	{
		yield return new WaitForSeconds(10);

		transform.parent=tatko;
		
		transform.localPosition=osnovna_lokalna_pozicija;
		
		transform.localRotation=Quaternion.AngleAxis(90, Vector3.left);
	}
	
	
	public void SkloniIliUnistiFja()
	{
		// Stopping by name cancels the delayed coroutine, so the pose cannot be applied a second
		// time later.
		StopCoroutine("SkloniIliUnisti");

		transform.parent=tatko;
		
		transform.localPosition=osnovna_lokalna_pozicija;
		
		transform.localRotation=Quaternion.AngleAxis(90, Vector3.left);
	}
}
