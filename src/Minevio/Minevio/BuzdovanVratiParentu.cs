/*
 * Lets the pieces under the first grandchild fall freely and later snaps them back to their
 * recorded poses. Aktiviran must run before Vrati, because it is the only place that fills
 * pozicije and rotacije. It records each piece's local position and rotation, turns physics on and
 * starts a countdown. Update calls Vrati once Time.time passes the deadline. Vrati zeroes
 * velocity, makes the pieces kinematic, hides the first child and moves it under tatko.
 */
using UnityEngine;
using System.Collections;

public class BuzdovanVratiParentu : MonoBehaviour {

	public Transform tatko;
	private Vector3[] pozicije;
	private Quaternion[] rotacije;
	private float vreme_zivota = 1000;
	private float vreme_tajmera;
	/// <summary>
	/// Seconds from Aktiviraj_Tajmer to the automatic restore. Deaktiviraj_Tajmer pauses it, and
	/// each Aktiviraj_Tajmer call restarts the full 180 s.
	/// </summary>
	private float kontrolno_vreme = 180f;
	private bool aktivan_tajmer;

	void	Vrati()
	{
		for (int i = 0; i < pozicije.Length; i++)
		{
			transform.GetChild(0).GetChild(0).GetChild(i).localPosition = pozicije[i];
		}
		for (int i = 0; i < rotacije.Length; i++)
		{
			transform.GetChild(0).GetChild(0).GetChild(i).localRotation = rotacije[i];
			transform.GetChild(0).GetChild(0).GetChild(i).rigidbody.velocity = Vector3.zero;
			transform.GetChild(0).GetChild(0).GetChild(i).rigidbody.isKinematic = true;
		}
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).parent = tatko;
	}

	void	Aktiviran()
	{
		pozicije = new Vector3[transform.GetChild(0).GetChild(0).childCount];
		for (int i = 0; i < pozicije.Length; i++)
		{
			pozicije[i] = transform.GetChild(0).GetChild(0).GetChild(i).localPosition;
		}
		rotacije = new Quaternion[transform.GetChild(0).GetChild(0).childCount];
		for (int i = 0; i < rotacije.Length; i++)
		{
			rotacije[i] = transform.GetChild(0).GetChild(0).GetChild(i).localRotation;
			transform.GetChild(0).GetChild(0).GetChild(i).rigidbody.isKinematic = false;
		}
		Aktiviraj_Tajmer();
	}

	public void	Aktiviraj_Tajmer()
	{
		vreme_tajmera = Time.time + kontrolno_vreme;
		aktivan_tajmer = true; 
	}

	public void	Deaktiviraj_Tajmer()
	{
		aktivan_tajmer = false;
	}

	void Update()
	{
		if (aktivan_tajmer && Time.time > vreme_tajmera)
		{
			aktivan_tajmer = false;
			Vrati ();
		}
	}

	IEnumerator	Life()
	{
		yield return new WaitForSeconds(vreme_zivota);
		Vrati ();
	}
}
