/*
 * Unity component whose Start and Update callbacks are both empty, so it does nothing.
 */
using UnityEngine;

public class HvataUdarac : MonoBehaviour {

    void Start () {
		
	}


    void Update () {
		
	}
}
