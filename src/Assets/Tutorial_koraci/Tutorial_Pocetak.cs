/*
 * When the component is enabled, it places a tutorial board below the diamond interface and the
 * first click-blocking collider at that interface's height. It can later slide the board away by
 * reversing its TablaTut clip, keep it hidden for five seconds, and then reactivate it.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Pocetak : MonoBehaviour {
    public Transform dijamanti_interfejs;
    public Transform Tabla;
    public Transform[] kolajderi_koji_brane_klikove;


    private bool sklanja_tablu = false;
    // Use this for initialization
    void OnEnable()
    {
        Tabla.animation["TablaTut"].time = 0;
        Tabla.animation["TablaTut"].speed = 1;
        Postavi_Tablu_Na_Mesto();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Postavi_Tablu_Na_Mesto()
    {
        Tabla.transform.position = new Vector3(0, dijamanti_interfejs.transform.position.y - 7, dijamanti_interfejs.transform.position.z);
        kolajderi_koji_brane_klikove[0].transform.position = new Vector3(6.25f, dijamanti_interfejs.transform.position.y, -98);
    }
    void Skloni_Tablu_Posle(int sekunde)
    {
        if (!sklanja_tablu)
            StartCoroutine("SkloniTablu", sekunde);
    }
    IEnumerator SkloniTablu(int sekunde)
    {
        // The flag is set before the first wait, so repeated calls during the delay are rejected.
        sklanja_tablu = true;
        yield return new WaitForSeconds(sekunde);

        Tabla.animation["TablaTut"].time = Tabla.animation["TablaTut"].length;
        Tabla.animation["TablaTut"].speed = -1;

        Tabla.animation.Play();
        yield return new WaitForSeconds(Tabla.animation["TablaTut"].length);
        Tabla.animation["TablaTut"].time = 0;
        Tabla.animation["TablaTut"].speed = 1;
        Tabla.gameObject.SetActive(false);

        // This step waits five seconds and has no arrow to restore, and only after this pause can
        // Skloni_Tablu_Posle start another run.
        yield return new WaitForSeconds(5);
        sklanja_tablu = false;

        Tabla.gameObject.SetActive(true);
    }
}
