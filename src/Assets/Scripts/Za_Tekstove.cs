using UnityEngine;
using System.Collections;using System.Collections.Generic;

public class Za_Tekstove : MonoBehaviour {
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		}
}
