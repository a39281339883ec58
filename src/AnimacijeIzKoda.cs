/*
 * Empty MonoBehaviour; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class AnimacijeIzKoda : MonoBehaviour {

	void Start () {}
	
	void Update () {}
}
