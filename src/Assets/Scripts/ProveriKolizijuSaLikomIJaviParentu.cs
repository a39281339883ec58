/*
 * On any collision it freezes itself, reports to tatko and schedules a reset after 5 s. A lutka
 * triggers KolizijaSaLikomUpgrade and this object attaches to it. Anything else triggers
 * ObicnaKolizijaUpgrade.
 */
using UnityEngine;
using System.Collections;

public class ProveriKolizijuSaLikomIJaviParentu : MonoBehaviour 
{
	public Transform tatko;
	private bool kolizija = false;
	
	void OnCollisionEnter(Collision o)
	{
		this.collider.enabled = false;
		this.rigidbody.isKinematic = true;
		kolizija= true;
		StartCoroutine("CekajPaResetuj");
		if(o.gameObject.CompareTag("lutka"))
		{
			tatko.gameObject.SendMessage("KolizijaSaLikomUpgrade", o.transform);
			this.transform.parent = o.transform;
		}
		else
		{
			tatko.gameObject.SendMessage("ObicnaKolizijaUpgrade", o.transform);
		}
	}
	
	
	IEnumerator CekajPaResetuj()
	{
		yield return new WaitForSeconds(5f);
		// Moves to the fixed point and goes back under tatko, undoing any attach to a hit lutka.
		transform.position = new Vector3(200f, 200f, 0f);
		transform.parent = tatko;
		kolizija = false;

	}
	public void SkloniIliUnistiFja()
	{
		StopCoroutine("CekajPaResetuj");
		transform.position = new Vector3(200f, 200f, 0f);
		transform.parent = tatko;
		kolizija = false;
	}
	
	/// <summary>
	/// Restarts the 5 s timer. A running one is stopped first only while a collision is pending.
	/// </summary>
	public void StartujResetKorutinu()
	{
		if(kolizija)
		{
			StopCoroutine("CekajPaResetuj");
		}
		StartCoroutine("CekajPaResetuj");
	}
}
