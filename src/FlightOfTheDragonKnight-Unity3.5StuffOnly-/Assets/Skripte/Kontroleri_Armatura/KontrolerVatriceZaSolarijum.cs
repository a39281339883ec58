/*
 * Makes a fire object stick to anything tagged "lutka" it hits: it turns kinematic, drops its
 * collider, parents to the hit object and shows its first child, then after 8 seconds returns
 * under tatko and deactivates.
 */
using UnityEngine;
using System.Collections;

public class KontrolerVatriceZaSolarijum : MonoBehaviour {
	
	public	Transform	tatko;

	public KontrolerVatriceZaSolarijum ()
	{
	}
	
	void	OnEnable()
	{
		rigidbody.isKinematic = false;
		transform.collider.enabled = true;
		transform.localRotation = Quaternion.Euler(0, 0, 0);
	}
	
	void	OnCollisionEnter(Collision o)
	{
		if(o.gameObject.CompareTag("lutka"))
		{
			StartCoroutine("Vrati");
			rigidbody.isKinematic = true;
			transform.collider.enabled = false;
			transform.parent = o.transform;
			
			transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	void	SkloniIliUnistiFja()
	{
		transform.GetChild(0).gameObject.SetActive(false);
		transform.parent = tatko;
		gameObject.SetActive(false);
	}
	
	IEnumerator	Vrati()
	{
		yield return new WaitForSeconds(8f);
		SkloniIliUnistiFja();
	}

}
