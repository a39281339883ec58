/*
 * Pooled effect that turns itself off 0.3 s after each activation, moving to (200, 200, 0) and
 * going back under tatko. Restarting Life in OnEnable keeps a single timer per activation.
 */
using UnityEngine;
using System.Collections;

public class KontrolerComicBookAmmo : MonoBehaviour {

	public Transform	tatko;
	private float zivotni_vek = 0.3f;
	private Vector3 pozicija_za_reset = new Vector3(200f, 200f, 0f);
	
	void OnEnable()
	{
		StopCoroutine("Life");
		StartCoroutine("Life");
	}
	
	IEnumerator Life()
	{
		yield return new WaitForSeconds(zivotni_vek);
		transform.position = pozicija_za_reset;
		transform.parent = tatko;
		gameObject.SetActive(false);
	}
}
