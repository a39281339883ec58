/*
 * Holds a Ragdoll reference set in the inspector and has no behaviour.
 */
using UnityEngine;

public class KontrolerDefaultZaNalazenjeRagdolla : MonoBehaviour {

///Inspector:
  public Transform Ragdoll;

} //class
