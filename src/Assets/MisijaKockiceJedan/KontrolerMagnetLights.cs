/*
 * Two parameterless methods hide or show the assigned lights object.
 */
using UnityEngine;

public class KontrolerMagnetLights : MonoBehaviour {
	public GameObject lights;
	
	void OnemoguciLights()
	{
		lights.SetActive(false);
	}
	
	void OmoguciLights()
	{
		lights.SetActive(true);
	}
}
