/*
 * Activates the Blic pool object at the pozicija_blica world position.
 */
using UnityEngine;

public class Paparaco : MonoBehaviour {

	public PoolBoy Blic;

	public Transform pozicija_blica;

	private void Aktiviraj_Blic()
	{
		Blic.Aktiviraj (pozicija_blica.transform.position);
	}
}
