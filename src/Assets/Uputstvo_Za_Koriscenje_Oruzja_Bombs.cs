/*
 * Same show-then-dismiss tutorial flow as the other weapon panels, here for seven thrown or
 * explosive-type panels. Aktiviraj_Uputstvo picks a panel from a weapon index. Each Aktiviraj_
 * helper hides everything and starts Aktiviraj, which animates the panel in over vreme seconds.
 * Update then turns a left-button release over any collider into the Deaktiviraj_Trenutno_Uputstvo
 * coroutine, which plays the animation backwards and turns the panel off.
 */
using UnityEngine;
using System.Collections;

public class Uputstvo_Za_Koriscenje_Oruzja_Bombs : MonoBehaviour
{
    public GameObject Uputstvo_1_granata;
    public GameObject Uputstvo_2_mina;
    public GameObject Uputstvo_3_top;
    public GameObject Uputstvo_4_atomska;
    public GameObject Uputstvo_5_snowball;
    public GameObject Uputstvo_6_samanjac;
    public GameObject Uputstvo_7_c4;

    public GameObject[] Ostali_holderi;

    private bool aktiviran = false;
    private bool bice_aktiviran = false;
    private bool kliknuto_u_medjuvremenu = false;

    private GameObject aktiviran_obj;

    private float vreme = 3;


    /// <summary>
    /// Decrementing makes the input one-based. For example, 72 becomes 71 and opens the grenade
    /// panel, 82 becomes 81 and opens c4, 83 becomes 82 and opens snowball, and 84 becomes 83 and
    /// opens the sampanjac panel. Anything unlisted opens the atomska panel.
    /// </summary>
    void Aktiviraj_Uputstvo(int indeks_oruzja)
    {
        indeks_oruzja--;

        switch (indeks_oruzja)
        {
            case 71: // gold apple
            case 72: // red apple
            case 70: // green apple 
            case 9: // nanas
            case 35: // nanas 2
            case 126: // vodenica
                Aktiviraj_granata();
                break;

            case 73:   // egg
                Aktiviraj_mina();
                break;
            case 75: // cannonball
            case 31: // tennis bal
                Aktiviraj_top();
                break;
            case 81: // c4
                Aktiviraj_c4();
                break;
            case 79:// bomb
            case 80: // mobile
            case 30: // basketball
            case 14: // nuke2
                Aktiviraj_atomska();
                break;

            case 83: // water
            case 85: // snow
                Aktiviraj_sampanjac();
                break;
            case 82: // snow
                Aktiviraj_snowball();
                break;

            default:
                Aktiviraj_atomska();
                break;
        }

    }

    void Aktiviraj_granata()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_1_granata);

    }
    void Aktiviraj_mina()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_2_mina);

    }
    void Aktiviraj_top()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_3_top);

    }
    void Aktiviraj_atomska()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_4_atomska);

    }
    void Aktiviraj_snowball()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_5_snowball);

    }
    void Aktiviraj_sampanjac()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_6_samanjac);

    }
    void Aktiviraj_c4()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_7_c4);

    }

    /// <summary>
    /// Runs by name so it can be stopped by name. During the first vreme seconds bice_aktiviran is
    /// true and aktiviran is not, and after the wait the two swap.
    /// </summary>
    IEnumerator Aktiviraj(GameObject obj)
    {
        bice_aktiviran = true;
        aktiviran_obj = obj;
        obj.transform.GetChild(0).animation["TablaTut"].time = 0;
        obj.transform.GetChild(0).animation["TablaTut"].speed = +1;
        obj.SetActive(true);
        
        yield return new WaitForSeconds(vreme);

        aktiviran = true;
        bice_aktiviran = false;

        // kliknuto_u_medjuvremenu holds a click made while the panel was still appearing, and this
        // block closes the panel as soon as the appearing phase ends.
        if (kliknuto_u_medjuvremenu)
        {
            kliknuto_u_medjuvremenu = false;
            aktiviran = false;
            StopCoroutine("Deaktiviraj_Trenutno_Uputstvo");
            StartCoroutine("Deaktiviraj_Trenutno_Uputstvo", aktiviran_obj);
        }
    }
 
    void Update()
    {

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Clearing aktiviran first means further clicks are not acted on while the closing
                // coroutine runs.
                if (aktiviran)
                {
                    aktiviran = false;
                    StopCoroutine("Deaktiviraj_Trenutno_Uputstvo");
                    StartCoroutine("Deaktiviraj_Trenutno_Uputstvo",aktiviran_obj);
                }
                else
                    if (bice_aktiviran)
                    {
                        kliknuto_u_medjuvremenu = true;

                    }

            }

        }


    }
    /// <summary>
    /// Waits one second, sets TablaTut to its last frame with negative speed and plays it. It
    /// deactivates the panel after the clip length. Each panel needs an Animation holding TablaTut
    /// on its first child.
    /// </summary>
    IEnumerator Deaktiviraj_Trenutno_Uputstvo(GameObject obj)
    {
        yield return new WaitForSeconds(1);

        obj.transform.GetChild(0).animation["TablaTut"].time = obj.transform.GetChild(0).animation["TablaTut"].length;
        obj.transform.GetChild(0).animation["TablaTut"].speed = -1;
        obj.transform.GetChild(0).animation.Play("TablaTut");
        yield return new WaitForSeconds(obj.transform.GetChild(0).animation["TablaTut"].length);
        obj.SetActive(false);
    }
    /// <summary>
    /// Cancels any running show or hide before hiding all seven panels and the children of the
    /// other holders, so only the panel started next can be visible.
    /// </summary>
    void Deaktiviraj_Sve()
    {
        StopCoroutine("Aktiviraj");
        StopCoroutine("Deaktiviraj_Trenutno_Uputstvo");
        Deaktiviraj_Ostale();

        Uputstvo_1_granata.SetActive(false);
        Uputstvo_2_mina.SetActive(false);
        Uputstvo_3_top.SetActive(false);
        Uputstvo_4_atomska.SetActive(false);
        Uputstvo_5_snowball.SetActive(false);
        Uputstvo_6_samanjac.SetActive(false);
        Uputstvo_7_c4.SetActive(false);
        
    }
    /// <summary>
    /// Turns off each direct child of every object in Ostali_holderi, leaving the holders
    /// themselves active.
    /// </summary>
    void Deaktiviraj_Ostale()
    {
        for (int i = 0; i < Ostali_holderi.Length; i++)
        {
            for (int j = 0; j < Ostali_holderi[i].transform.childCount; j++)
            {
                Ostali_holderi[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }
    }
}
