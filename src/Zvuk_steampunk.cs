/*
 * Empty MonoBehaviour; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class Zvuk_steampunk : MonoBehaviour {

    void Start(){}

    void Update(){}
}
