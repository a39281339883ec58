/*
 * Reactivates every child except StandardnaDeca and sends each one SkloniIliUnistiFja. The loop
 * runs from the last child down, so children that reparent themselves away do not shift the
 * indices still to be visited.
 */
using UnityEngine;

public class SkriptaResetujIzgled : MonoBehaviour {

///Inspector
   public Transform StandardnaDeca;


	// Use this for initialization
	void Start () {
	
	}

    ///Fja javne namene.
    public  void ResetujIzgled()
    {
        int brojdece = transform.childCount;

        for (int a = brojdece - 1; a > -1; a--)
        {
            if (transform.GetChild(a) != StandardnaDeca)
            {
                transform.GetChild(a).gameObject.SetActive(true);
                transform.GetChild(a).gameObject.SendMessage("SkloniIliUnistiFja");
            }
        }
    }
}
