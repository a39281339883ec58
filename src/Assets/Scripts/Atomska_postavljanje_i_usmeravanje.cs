/*
 * When enabled, it hides the background object, sends the main camera a Drma_Kamera message with
 * argument 3, and activates the first child.
 */
using UnityEngine;

public class Atomska_postavljanje_i_usmeravanje : MonoBehaviour 
{

	public Transform tatko;
	public float granica_za_levo_desno;
	public float granica_za_gore_dole;
	public GameObject pozadina;
	void OnEnable()
	{
		
		pozadina.SetActive(false);
		Camera.main.gameObject.SendMessage("Drma_Kamera", 3);
		
		transform.GetChild(0).gameObject.SetActive(true);
		
	}
	public void VratiNaMesto()
	{
		// The object goes back under tatko before it is deactivated.
		transform.parent = tatko;
		gameObject.SetActive(false);	
	}
	
}
