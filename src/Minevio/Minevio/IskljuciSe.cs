/*
 * Deactivates this GameObject when Iskljuci_Se is called, either directly or through SendMessage.
 */
using UnityEngine;

public class IskljuciSe : MonoBehaviour {
	
	public void Iskljuci_Se()
	{
		gameObject.SetActive(false);
	}

}
