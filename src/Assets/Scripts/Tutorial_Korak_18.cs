/*
 * Runs the second tutorial board, whose first child plays "TablaTut2", with an arrow placed beside
 * the diamond interface. OnEnable rewinds the child's animation and positions board, blocking
 * collider and arrow; SkloniTablu hides the child after a delay and brings it back four seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Korak_18 : MonoBehaviour
{
	
	
	public Transform dijamanti_interfejs;
	
	public Transform Tabla;
	
	public Transform Strelica;
	
	public Transform[] kolajderi_koji_brane_klikove;
	
	
	private bool sklanja_tablu;
	
	
	
	
	
	
	private void OnEnable()
	{
		
		
		// Only the board's first child is animated and hidden; the board itself stays active.
		Tabla.GetChild(0).animation["TablaTut2"].time = 0;
		Tabla.GetChild(0).animation["TablaTut2"].speed = 1;
	
		
		Postavi_Tablu_Na_Mesto ();
	}
	
	
	private void Update ()
	{
	
	
	}
	
	
	
	
	
	private void Postavi_Tablu_Na_Mesto()
	{
		Tabla.transform.position = new Vector3 (0, dijamanti_interfejs.transform.position.y + 1, dijamanti_interfejs.transform.position.z);
	
	
	
		// Moves the first click-blocking collider to the interface height at x=0, z=-98.
		kolajderi_koji_brane_klikove[0].transform.position = new Vector3 (0, dijamanti_interfejs.transform.position.y, -98);
		
		
		
		// Arrow offset from the interface, e.g. interface at (0,10) puts it at (20.84,13.45).
		Strelica.transform.position = new Vector3 (dijamanti_interfejs.transform.position.x + 20.84f, dijamanti_interfejs.transform.position.y + 3.45f, dijamanti_interfejs.transform.position.z);
		
	}
	
	
	
	private void Skloni_Tablu_Posle(int sekunde)
	{
		if(!sklanja_tablu)
		{
			// Ignored while a hide cycle runs, as sklanja_tablu is set until its end.
			StartCoroutine("SkloniTablu",sekunde);
		}
	}
	
	
	
	private IEnumerator SkloniTablu(int sekunde)
	{
		
		sklanja_tablu = true;
		
		yield return new WaitForSeconds(sekunde);
		
		
		
		// Reverse playback from the clip's end; waiting one clip length covers it at speed
		// magnitude 1.
		Tabla.GetChild(0).animation["TablaTut2"].time = Tabla.GetChild(0).animation["TablaTut2"].length;
		Tabla.GetChild(0).animation["TablaTut2"].speed = -1;
		Tabla.GetChild(0).animation.Play ();
		yield return new WaitForSeconds(Tabla.GetChild(0).animation["TablaTut2"].length);
		
		Tabla.GetChild(0).animation["TablaTut2"].time = 0;
		Tabla.GetChild(0).animation["TablaTut2"].speed = 1;
		
		Tabla.GetChild(0).gameObject.SetActive(false);
		
		
		yield return new WaitForSeconds(4);
		
		
		
		
		sklanja_tablu = false;
		
		// The arrow is switched off and on after the child returns, so its activation follows the
		// board's reappearance.
		Strelica.gameObject.SetActive(false);
		
		Tabla.GetChild(0).gameObject.SetActive(true);
		
		Strelica.gameObject.SetActive(true);
		
	}
	
	
}
