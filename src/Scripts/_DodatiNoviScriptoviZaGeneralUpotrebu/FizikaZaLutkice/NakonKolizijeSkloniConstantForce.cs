/*
 * Declares a component with no fields or callbacks.
 */
using UnityEngine;

public class NakonKolizijeSkloniConstantForce : MonoBehaviour 
{
}
