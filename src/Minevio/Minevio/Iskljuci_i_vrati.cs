/*
 * On Iskljuci_Se it hides the first child and reparents it under tatko, while this object stays
 * active.
 */
using UnityEngine;

public class Iskljuci_i_vrati : MonoBehaviour {
	
	public Transform tatko;
	public void Iskljuci_Se()
	{
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).parent = tatko;
	}
	
}
