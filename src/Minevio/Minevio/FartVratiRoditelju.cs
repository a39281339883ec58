/*
 * On Vrati_Roditelju it restarts a wait of pozle_koliko_vrati seconds. Stopping the wait first
 * keeps only one running at a time.
 */
using UnityEngine;
using System.Collections;

public class FartVratiRoditelju : MonoBehaviour {

	public Transform	pravi_roditelj;
	public float	pozle_koliko_vrati = 10f;

	void Vrati_Roditelju()
	{
		StopCoroutine("VratiFart");
		StartCoroutine("VratiFart");
	}

	IEnumerator VratiFart()
	{
		yield return new WaitForSeconds(pozle_koliko_vrati);
	}
}
