/*
 * Declares an empty Unity component class with no fields, methods or callbacks.
 */
using UnityEngine;



public class Skripta_za_treperenje_zvezdica : MonoBehaviour {

}
