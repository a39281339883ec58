    /*
     * Shows a usage panel for a melee-type weapon and hides it after a click. Aktiviraj_Uputstvo
     * maps a weapon index to one of five panels. The chosen Aktiviraj_ method clears every panel
     * and holder child, then starts the Aktiviraj coroutine. For vreme seconds the panel animates
     * in. After that, a mouse click whose ray hits any collider starts
     * Deaktiviraj_Trenutno_Uputstvo, which reverses the animation and deactivates the panel. Three
     * flags shared between Update and the coroutines track this sequence.
     */
    using UnityEngine;
using System.Collections;

public class Uputstvo_Za_Koriscenje_Oruzja_Blades : MonoBehaviour
{
    public GameObject Uputstvo_1_noz;
    public GameObject Uputstvo_2_buzdovan;
    public GameObject Uputstvo_3_stun;
    public GameObject Uputstvo_4_suriken;
    public GameObject Uputstvo_5_bodljikava_motka;

    public GameObject[] Ostali_holderi;

    private bool aktiviran = false;
    private bool bice_aktiviran = false;
    private bool kliknuto_u_medjuvremenu = false;

    private GameObject aktiviran_obj;

    private float vreme = 3;


    /// <summary>
    /// The index is treated as one-based because it is decremented first. An input of 13 becomes 12
    /// and opens the stun panel, and 1 becomes 0 and opens the knife panel. An unlisted value such
    /// as 50 becomes 49 and falls to the default stun panel.
    /// </summary>
    void Aktiviraj_Uputstvo(int indeks_oruzja)
    {
        indeks_oruzja--;

        switch (indeks_oruzja)
        {
            case 0: // stick
            case 5: // candy stick
                Aktiviraj_noz();
                break;

            case 28: // joke knife
            case 30: // rusty pin
            case 31: // pencile
                Aktiviraj_noz();
                break;

            case 12: // sword
            case 121: // sword 2
            case 122: // sword 3
            case 124: // gold sword
            case 127: // cardbord sword
                Aktiviraj_stun_sword();
                break;
            
            case 37: // screw sword
            case 123: // ice sword
            case 126: // basball bat
                Aktiviraj_stun_sword();
                break;

            case 10: // shuric - samurai
            case 33: // shuric - shiny
            case 9: // knife
                Aktiviraj_suriken();
                break;

           
            case 26: //  club
                Aktiviraj_buzdovan();
                break;


            case 42: // drill
                Aktiviraj_stun_sword();
                break;


            case 35: // thorns
                Aktiviraj_bodljikava_motka();
                break;

            default:
                Aktiviraj_stun_sword();
                break;
        }

    }

    void Aktiviraj_noz()
    {
        Deaktiviraj_Sve();
        StartCoroutine( "Aktiviraj", Uputstvo_1_noz);

    }
    void Aktiviraj_buzdovan()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_2_buzdovan);

    }
    void Aktiviraj_stun_sword()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_3_stun);

    }
    void Aktiviraj_suriken()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_4_suriken);

    }
    void Aktiviraj_bodljikava_motka()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_5_bodljikava_motka);

    }

    /// <summary>
    /// Started by name so that Deaktiviraj_Sve can stop it by name. bice_aktiviran marks the
    /// 3-second window while the panel plays in, and aktiviran then lets the next click dismiss it.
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

        // A click that arrived during the window is acted on now, so the panel closes without
        // needing a second click.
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

            // Only clicks whose ray hits some collider count, and a click on empty space does
            // nothing.
            if (Physics.Raycast(ray, out hit))
            {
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
    /// After a 1-second pause, plays TablaTut backwards from its end and deactivates the panel once
    /// one clip length has passed. The panel's first child must carry an Animation with that clip.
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
    /// Stopping both coroutines first keeps a pending show or hide from acting on the newly chosen
    /// panel. The flags are not reset here.
    /// </summary>
    void Deaktiviraj_Sve()
    {
        StopCoroutine("Aktiviraj");
        StopCoroutine("Deaktiviraj_Trenutno_Uputstvo");
        Deaktiviraj_Ostale();

        Uputstvo_1_noz.SetActive(false);
        Uputstvo_2_buzdovan.SetActive(false);
        Uputstvo_3_stun.SetActive(false);
        Uputstvo_4_suriken.SetActive(false);
        Uputstvo_5_bodljikava_motka.SetActive(false);
        
    }
    /// <summary>
    /// Hides each direct child of every Ostali_holderi entry; an empty array hides nothing.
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
