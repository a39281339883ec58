/*
 * Places ammunition from a fixed pool on a left click that the main-camera raycast lands on
 * `kolajderZaPucanje`. `NadjiOdgovarajuciIndeks` walks `nizMunicije` round-robin to the next
 * inactive entry. `UbaciUScenu` parents that entry to `paterFamilias`, moves it to the click point
 * and activates it. When `bool_odmah_bacanje` is set, the entry is also registered with
 * `drag_skripta` and told to be grabbed at once.
 */
using UnityEngine;

public class KontrolerSamoPostaviTestBombe : MonoBehaviour
{
    public Transform kolajderZaPucanje;
    public Transform paterFamilias;
    public Transform[] nizMunicije;

    public bool bool_odmah_bacanje = false;
    public MojDrag drag_skripta;

    bool daLiPostojiMaxbrojAktivnih = true;
    Vector3 pozicijaklika = new Vector3(0, 0, 0);

    int indeks = -1;
    // Use this for initialization
    void Start()
    {
    }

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
                        pozicijaklika.z = 0;
                        if (NadjiOdgovarajuciIndeks())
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
        nizMunicije[indeks].parent = paterFamilias;
        // A world-space position, so it is the click point whatever the new parent's transform is.
        nizMunicije[indeks].position = pozicijaklika;
        nizMunicije[indeks].gameObject.SetActive(true);

        if (bool_odmah_bacanje)
        {
            drag_skripta.Prijavljuje_se_za_drag(nizMunicije[indeks].transform);
            // Unlike the messages sent with `DontRequireReceiver`, Unity reports an error here if
            // nothing on the object handles `Hvata_Bombu`.
            nizMunicije[indeks].gameObject.SendMessage("Hvata_Bombu");
        }
    }
    /// <summary>
    /// The search starts one past the last used slot and skips active entries, wrapping around.
    /// Example with 3 slots and `indeks` 0: it tries 1; if 1 is active it moves to 2, and if 2 is
    /// inactive it returns true with `indeks` 2. If all 3 are active the count reaches 3 and it
    /// returns false, leaving `indeks` advanced by one.
    /// </summary>
    bool NadjiOdgovarajuciIndeks()
    {

        indeks++;
        if (indeks == nizMunicije.Length) { indeks = 0; }
        int temp_indeks = indeks;
        int prebrojanjeKoliko = 0;
        while (nizMunicije[temp_indeks].gameObject.activeInHierarchy && prebrojanjeKoliko < nizMunicije.Length)
        {
            prebrojanjeKoliko++;
            temp_indeks++;
            if (temp_indeks == nizMunicije.Length) { temp_indeks = 0; }
        }
        if (daLiPostojiMaxbrojAktivnih)
        {
            if (prebrojanjeKoliko != nizMunicije.Length)
            {
                indeks = temp_indeks;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            indeks = temp_indeks;
            return true;
        }

    }
}
