/*
 * Plays shake animations on the parent transform unless a watched child object is active.
 * TresiTegovi asks the main camera for the weak shake with 2.
 */
using UnityEngine;

public class KameraEfekti : MonoBehaviour 
{
	
	public GameObject Interfejs;
	
	void TresiTegovi()
	{
		Camera.main.gameObject.SendMessage("Drma_Kamera", 2);	
	}
	
	bool Aktivan_Neki_Dijalog()
	{
		// Stops before the last child, so with three children only indices 0 and 1 are checked.
		for(int i = 0; i< (transform.GetChild(0).GetChild(0).childCount)-1; i++)
		{
			if((transform.GetChild(0).GetChild(0).GetChild(i).gameObject).activeInHierarchy)
			{
				return true;
			}
		}
		
		if(Interfejs.activeInHierarchy)
		{
			return false;
		}
		
		return false;
	}
	
	void Drma_Kamera(int param)
	{
		if(!Aktivan_Neki_Dijalog())
		{
			// 1, 2 and 3 pick the strong, weak and looping weak clips; any other value plays
			// nothing.
			if(param == 1)
			{
				transform.parent.animation["KameraDrma"].time = 0;
				transform.parent.animation.Play("KameraDrma");
			}
			else if(param == 2)
			{
				transform.parent.animation["KameraDrmaSlabo"].time = 0;
				transform.parent.animation.Play("KameraDrmaSlabo");
			}
			else if(param == 3)
			{
				transform.parent.animation["KameraDrmaSlaboLoop"].time = 0;
				transform.parent.animation.Play("KameraDrmaSlaboLoop");
			}
		}
	}
	
	void Drma_Kamera_Slabo()
	{
		if(!Aktivan_Neki_Dijalog())
		{
			// Uses this object's own Animation, not the parent's as Drma_Kamera does.
			animation.Play("KameraDrmaSlabo");
		}
	}
}
