/*
 * Places this object beside the glava transform and keeps it below plafon, using an x limit of 25
 * and a headroom of 17 between the two y values. OnEnable handles every case. Update only keeps
 * following the head while x < 25 and headroom > 17. For example, head (10, 0) with the ceiling at
 * 30 gives (13, 11). Head (30, 10) with the ceiling at 20 gives (25, 14).
 */
using UnityEngine;

public class Skripta_Oblacic : MonoBehaviour {

  public Transform glava;
  public Transform plafon;

private Vector3 pozicija = new Vector3(0f,0f,0f);


	// Use this for initialization
	void Start () {
	}

  void OnEnable () 
  {
     if (glava.transform.position.x < 25f && plafon.transform.position.y - glava.transform.position.y > 17f)
     {
          pozicija.x = glava.transform.position.x + 3f;
          pozicija.y = glava.transform.position.y + 11f;
          transform.position = pozicija;
          return;
     }

     // When x is exactly 25 and headroom is at least 17, or headroom is exactly 17 with x < 25,
     // neither branch runs and the position from the last OnEnable is reused.
     if (glava.transform.position.x > 25f)
     {
          pozicija.x = 25f;

          if (plafon.transform.position.y - glava.transform.position.y < 17f)
          {
            pozicija.y = plafon.transform.position.y - 6f;
          }
          else
          {
            pozicija.y = glava.transform.position.y + 11f;
          }
     }
     else if (plafon.transform.position.y - glava.transform.position.y < 17f)
     {
        pozicija.x = glava.transform.position.x + 3f;
        pozicija.y = plafon.transform.position.y - 6f;
     }

     transform.position = pozicija;
  }
	
	// Update is called once per frame
	void Update () 
  {

      if (glava.transform.position.x < 25f)
     {
        if (plafon.transform.position.y - glava.transform.position.y > 17f)
        {
          pozicija.x = glava.transform.position.x + 3f;
          pozicija.y = glava.transform.position.y + 11f;
          transform.position = pozicija;
        }
     }
  
	}
}
