/*
 * Drives the tutorial panel for everyday-object weapons, with eight panels and the pillow panel as
 * fallback. A weapon index selects a panel through Aktiviraj_Uputstvo. The matching helper clears
 * all panels and the children of other holders, then starts Aktiviraj, which animates the panel in
 * and waits vreme seconds. In Update, a mouse release whose ray hits a collider starts
 * Deaktiviraj_Trenutno_Uputstvo to reverse the animation and deactivate the panel. A click made
 * while the panel is still appearing is stored and acted on once the wait ends.
 */
using UnityEngine;
using System.Collections;

public class Uputstvo_Za_Koriscenje_Oruzja_Everyday : MonoBehaviour
{
    public GameObject Uputstvo_1_jastuk;
    public GameObject Uputstvo_2_karmini;
    public GameObject Uputstvo_3_pticica;
    public GameObject Uputstvo_4_aparat_zvake;
    public GameObject Uputstvo_5_bumerang;
    public GameObject Uputstvo_6_solarijum;
    public GameObject Uputstvo_7_cupcake;
    public GameObject Uputstvo_8_bokserska_rukavica;

    public GameObject[] Ostali_holderi;

    private bool aktiviran = false;
    private bool bice_aktiviran = false;
    private bool kliknuto_u_medjuvremenu = false;

    private GameObject aktiviran_obj;

    private float vreme = 3;


    /// <summary>
    /// The argument is one-based since it is decremented before matching. For example, 1 becomes 0
    /// and opens the pillow panel, 96 becomes 95 and opens the gum-machine panel, and 91 becomes 90
    /// and opens the boxing glove. An input of 0 becomes -1 and hits the default pillow panel.
    /// </summary>
    void Aktiviraj_Uputstvo(int indeks_oruzja)
    {
        indeks_oruzja--;

        switch (indeks_oruzja)
        {
            case 0: // pillow
            case 87: // pillow
            case 88: // pillow
            case 107: // pillow
            case 109: // pillow
            case 111: // pillow
            case 115: // pillow
                Aktiviraj_jastuk();
                break;

            case 89: // karmini
            case 92: // karmini 2
                Aktiviraj_karmini();
                break;
            
            case 93: // pticica
                Aktiviraj_pticica();
                break;

            case 95: // aparat za zvake
                Aktiviraj_aparat_za_zvake();
                break;

            case 94: // bumerang
                Aktiviraj_bumerang();
                break;

            case 114: // solarijum
                Aktiviraj_solarijum();
                break;

            case 91: // cupcake cannon
                Aktiviraj_cupcake_cannon();
                break;

            case 90: // boxing glove
                Aktiviraj_boks_rukavica();
                break;

            default:
                Aktiviraj_jastuk();
                break;
        }

    }

    void Aktiviraj_jastuk()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_1_jastuk);

    }
    void Aktiviraj_karmini()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_2_karmini);

    }
    void Aktiviraj_pticica()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_3_pticica);

    }
    void Aktiviraj_aparat_za_zvake()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_4_aparat_zvake);

    }
    void Aktiviraj_bumerang()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_5_bumerang);

    }
    void Aktiviraj_solarijum()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_6_solarijum);
    }

    void Aktiviraj_cupcake_cannon()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_7_cupcake);
    }

    void Aktiviraj_boks_rukavica()
    {
        Deaktiviraj_Sve();
        StartCoroutine("Aktiviraj", Uputstvo_8_bokserska_rukavica);
    }
    /// <summary>
    /// Started through its name so Deaktiviraj_Sve can cancel it. It sets bice_aktiviran and
    /// records the panel in aktiviran_obj, which Update and the pending-click branch later pass to
    /// the closing coroutine.
    /// </summary>
    IEnumerator Aktiviraj(GameObject obj)
    {
        bice_aktiviran = true;
        aktiviran_obj = obj;
        obj.transform.GetChild(0).animation["TablaTut"].time = 0;
        obj.transform.GetChild(0).animation["TablaTut"].speed = +1;
        obj.SetActive(true);

        // vreme is 3, so the panel cannot be dismissed directly for three seconds after it
        // appears.
        yield return new WaitForSeconds(vreme);

        aktiviran = true;
        bice_aktiviran = false;

        // If the player clicked during those three seconds, closing starts immediately here
        // instead of waiting for a new click in Update.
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

            // The raycast only needs to hit some collider, and which object was hit is not
            // checked.
            if (Physics.Raycast(ray, out hit))
            {
                if (aktiviran)
                {
                    // Stopping any earlier closing coroutine before restarting it keeps a single
                    // close running on aktiviran_obj.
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
    /// Gives the panel one more second on screen, then plays TablaTut in reverse from its end, and
    /// after one clip length sets the panel inactive.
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
    /// Both coroutines are stopped before anything is hidden, so a pending close or reveal cannot
    /// touch the newly chosen panel. All eight panels are then deactivated.
    /// </summary>
    void Deaktiviraj_Sve()
    {
        StopCoroutine("Aktiviraj");
        StopCoroutine("Deaktiviraj_Trenutno_Uputstvo");
        Deaktiviraj_Ostale();

        Uputstvo_1_jastuk.SetActive(false);
        Uputstvo_2_karmini.SetActive(false);
        Uputstvo_3_pticica.SetActive(false);
        Uputstvo_4_aparat_zvake.SetActive(false);
        Uputstvo_5_bumerang.SetActive(false);
        Uputstvo_6_solarijum.SetActive(false);
        Uputstvo_7_cupcake.SetActive(false);
        Uputstvo_8_bokserska_rukavica.SetActive(false);
    }
    /// <summary>
    /// Deactivates every direct child of each holder in Ostali_holderi, while the holders
    /// themselves stay active.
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
