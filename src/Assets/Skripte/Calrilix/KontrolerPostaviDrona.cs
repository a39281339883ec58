/*
 * Places one drone weapon into the scene on a left click that the main-camera raycast lands on
 * `kolajderZaPucanje`, then hands control to the drone after a delay. `UbaciUScenu` moves `oruzje`
 * under `pater_familias`, optionally to `osnovna_pozicija`, and sets the static `ubacen_u_scenu`
 * flag, so later clicks do nothing. After 1.5 s the coroutine shows both buttons and enables the
 * `KontrolerDron` on the weapon's first child. `OnEnable` clears the flag and disables that
 * controller. `OnDisable` goes through `Resetuj`, which hides the buttons, clears the flag and
 * asks the child to reset itself.
 */
using UnityEngine;
using System.Collections;

public class KontrolerPostaviDrona : MonoBehaviour
{

    public Transform pater_familias;
    public Transform kolajderZaPucanje;
    public GameObject oruzje;
    public GameObject Levo_dugme;
    public GameObject Desno_dugme;
    Vector3 pozicijaklika = new Vector3(0, 0, 0);
    public Transform Ragdoll;
    public bool setuj_osnovnu_poziciju = true;
    public Vector3 osnovna_pozicija = new Vector3(-48, -14.5f, 0);
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Static, so every instance of this component shares it; it only becomes false again through
    /// `OnEnable` or `Resetuj`.
    /// </summary>
    public static bool ubacen_u_scenu = false;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (Podesavanja.dozvoljenklik)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform == kolajderZaPucanje)
                    {
                        pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        // `ScreenToWorldPoint` keeps the camera's z, so it is flattened onto the z
                        // = 0 play plane.
                        pozicijaklika.z = 0;

                        if (!ubacen_u_scenu)
                        {
                            UbaciUScenu(); 
                        }

                    }
                }
            }
            


        }
    }


    private void UbaciUScenu()
    {
        // The coroutine is stopped before it is started, so a repeated call restarts the 1.5 s
        // wait instead of running two timers; the by-name form is needed for `StopCoroutine` to
        // find it.
        StopCoroutine("CekajPaAktivirajDugmice");
        StartCoroutine("CekajPaAktivirajDugmice");
        oruzje.transform.parent = pater_familias;
        // Toggling the weapon off and back on makes Unity run its children's
        // `OnDisable`/`OnEnable` again after the reparent and move.
        oruzje.SetActive(false);
        if (setuj_osnovnu_poziciju)
        {
            oruzje.transform.localPosition = osnovna_pozicija;
        }
        oruzje.SetActive(true);
        ubacen_u_scenu = true;
    }

    void OnEnable()
    {
        ubacen_u_scenu = false;
        if (oruzje != null && oruzje.transform.GetChild(0).gameObject != null)
        {
            // The drone stays inert until `CekajPaAktivirajDugmice` enables it 1.5 s after
            // placement.
            oruzje.transform.GetChild(0).GetComponent<KontrolerDron>().enabled = false;
        }
        
    }

    IEnumerator CekajPaAktivirajDugmice()
    {
        yield return new WaitForSeconds(1.5f);
        Levo_dugme.SetActive(true);
        Desno_dugme.SetActive(true);
        oruzje.transform.GetChild(0).GetComponent<KontrolerDron>().enabled = true;
    }
    public void Resetuj(int odakle)
    {
        Levo_dugme.SetActive(false);
        Desno_dugme.SetActive(false);
        ubacen_u_scenu = false;
        // `odakle` equal to 5 skips the child reset; `OnDisable` passes 10, so disabling this
        // component does send `ResetujCeoObjekat`.
        if (odakle != 5 && oruzje != null && oruzje.transform.GetChild(0).gameObject != null)
        {
            oruzje.transform.GetChild(0).gameObject.SendMessage("ResetujCeoObjekat",10,SendMessageOptions.DontRequireReceiver);
        }
    }
    void OnDisable()
    {
        Resetuj(10);
    }
}
