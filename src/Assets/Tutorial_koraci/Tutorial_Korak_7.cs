/*
 * Whenever the component is enabled, it places a tutorial board, the first click-blocking collider
 * and an arrow relative to the diamond interface and missions dialog. It can later hide the board
 * by playing TablaTut backward, then bring the board and arrow back after a pause, with a flag
 * preventing overlapping runs.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Korak_7 : MonoBehaviour 
{
    public Transform dijamanti_interfejs;
    public Transform Tabla;
    public Transform Strelica;
    public Transform Missions_dijalog;
    public Transform[] kolajderi_koji_brane_klikove;


    private bool sklanja_tablu = false;
	// Use this for initialization
	void OnEnable () 
    {
        // Resetting the clip to its start at forward speed means a run interrupted before its own
        // reset does not leave it reversed.
        Tabla.animation["TablaTut"].time = 0;
        Tabla.animation["TablaTut"].speed = 1;
       Postavi_Tablu_Na_Mesto();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void Postavi_Tablu_Na_Mesto()
    {
        Tabla.transform.position = new Vector3(0,dijamanti_interfejs.transform.position.y-3,dijamanti_interfejs.transform.position.z);
        kolajderi_koji_brane_klikove[0].transform.position = new Vector3(2.4f, Missions_dijalog.transform.position.y+18.25f , -112);
        Strelica.transform.position = new Vector3(dijamanti_interfejs.transform.position.x + 58.7f, Missions_dijalog.transform.position.y + 12,dijamanti_interfejs.transform.position.z);
    }
    void Skloni_Tablu_Posle(int sekunde)
    {
        // Calls made while a run is pending are ignored, because the flag stays set through the
        // delay, the reverse clip and the 4-second pause.
        if (!sklanja_tablu)
            StartCoroutine("SkloniTablu",sekunde);
    }
    IEnumerator SkloniTablu(int sekunde)
    {
        sklanja_tablu = true;
        yield return new WaitForSeconds(sekunde);

        Tabla.animation["TablaTut"].time = Tabla.animation["TablaTut"].length;
        Tabla.animation["TablaTut"].speed = -1;

        Tabla.animation.Play();
        yield return new WaitForSeconds(Tabla.animation["TablaTut"].length);
        Tabla.animation["TablaTut"].time = 0;
        Tabla.animation["TablaTut"].speed = 1;
        Tabla.gameObject.SetActive(false);

        yield return new WaitForSeconds(4);
        sklanja_tablu = false;

        Strelica.gameObject.SetActive(false);

        Tabla.gameObject.SetActive(true);
        Strelica.gameObject.SetActive(true);
    }
}
