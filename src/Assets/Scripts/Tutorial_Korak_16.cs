/*
 * Shows a tutorial board animated with "TablaTut", positioned under the diamond interface, and can
 * hide it for a while or reuse it once for a praise message. OnEnable rewinds the animation and
 * places the board; SkloniTablu and Pohvalna_Tabla_Kor share the board and its animation state,
 * and starting the praise stops a pending hide.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Korak_16 : MonoBehaviour
{
	
	
	public Transform dijamanti_interfejs;
	
	public Transform Tabla;
	
	
	public Transform[] kolajderi_koji_brane_klikove;
	
	
	
	private bool sklanja_tablu;
	
	
	private bool startovana_pohvalna_tabla;
	
	
	
	public EasyFontTextMesh tekst;
	
	
	
	
	
	private void OnEnable()
	{
		
		// Rewinds the clip to its start and forward speed, since a hide may have left it playing
		// in reverse.
		Tabla.animation["TablaTut"].time = 0;
		Tabla.animation["TablaTut"].speed = 1;
		
		
		
		Postavi_Tablu_Na_Mesto ();
	}
	
	
	private void Update ()
	{
	
	}
	
	
	
	
	private void Postavi_Tablu_Na_Mesto()
	{
		// Board sits 7 units under the interface, e.g. interface y=10 gives board y=3, at x=0.
		Tabla.transform.position = new Vector3 (0, dijamanti_interfejs.transform.position.y - 7, dijamanti_interfejs.transform.position.z);
	
	
	
		kolajderi_koji_brane_klikove[0].transform.position = new Vector3 (5.77f, dijamanti_interfejs.transform.position.y, -98);
	
	
	
	
	
	}
	
	
	
	private void Skloni_Tablu_Posle(int sekunde)
	{
		if(!sklanja_tablu)
		{
			// Started by name so Pohvalna_Tabla_16 can stop it with StopCoroutine("SkloniTablu").
			StartCoroutine("SkloniTablu",sekunde);
		}
	}
	
	
	
	private IEnumerator SkloniTablu(int sekunde)
	{
		
		sklanja_tablu = true;
		
		yield return new WaitForSeconds(sekunde);
		
		
		
		// Starting at the clip's end with speed -1 plays it backwards; waiting one clip length
		// lets it finish.
		Tabla.animation["TablaTut"].time = Tabla.animation["TablaTut"].length;
		Tabla.animation["TablaTut"].speed = -1;
		Tabla.animation.Play ();
		yield return new WaitForSeconds(Tabla.animation["TablaTut"].length);
		
		Tabla.animation["TablaTut"].time = 0;
		Tabla.animation["TablaTut"].speed = 1;
		
		Tabla.gameObject.SetActive(false);
		
		
		// The board stays hidden for 14 seconds before it is shown again and hiding can be
		// requested anew.
		yield return new WaitForSeconds(14);
		
		
		
		
		sklanja_tablu = false;
		
		Tabla.gameObject.SetActive(true);
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	private void Pohvalna_Tabla_16()
	{
		
		// If this interrupts SkloniTablu, sklanja_tablu stays true, so later Skloni_Tablu_Posle
		// calls start nothing.
		StopCoroutine("SkloniTablu");
	
	
		if(!startovana_pohvalna_tabla)
		{
			StartCoroutine("Pohvalna_Tabla_Kor");
		}
	}
	
	
	
	private IEnumerator Pohvalna_Tabla_Kor()
	{
		
		// Never reset, so the praise runs at most once per component.
		startovana_pohvalna_tabla = true;
	
		// Deactivating first means the following SetActive(true) is a fresh activation even if the
		// board was visible.
		if(Tabla.gameObject.activeInHierarchy)
		{
			Tabla.gameObject.SetActive(false);
		}
	
	
		
		Tabla.animation["TablaTut"].time = 0;
		Tabla.animation["TablaTut"].speed = 1;
		
		tekst.Text = Spisak_Tekstova.specijalni_tekstovi[5];
	
		Tabla.gameObject.SetActive(true);
		Tabla.animation.Play ();
		
	
		yield return new WaitForSeconds(3);
	
	
	
	
		Tabla.animation["TablaTut"].time = Tabla.animation["TablaTut"].length;
		Tabla.animation["TablaTut"].speed = -1;
		Tabla.animation.Play ();
		yield return new WaitForSeconds(Tabla.animation["TablaTut"].length);
	
	
		Tabla.gameObject.SetActive(false);
		
	}
	
	
}
