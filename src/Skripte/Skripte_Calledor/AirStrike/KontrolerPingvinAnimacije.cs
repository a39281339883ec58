/*
 * Forwards an animation event to the parent's Ispali method via SendMessage.
 */
using UnityEngine;

public class KontrolerPingvinAnimacije : MonoBehaviour 
{
	public void IspaliBombonu()
	{
		 transform.parent.gameObject.SendMessage("Ispali");
	}
}
