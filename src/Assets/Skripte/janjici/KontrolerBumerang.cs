/*
 * Lets the player grab a pooled fan with a press on `kolajderZaPucanje`, drag it with the pointer
 * and release it to throw. On press, `NadjiOdgovarajuciIndeks` picks the next inactive fan
 * round-robin, and `NamestiLepezu` places it at the click under the `paterFamilias` entry with the
 * same index. While `namestenalepeza` is true the fan follows the pointer every frame. On release,
 * `NaciljajSaam` sets `smerIspaljivanja` from the press duration and drag length, and `Ispali`
 * sends the fan `Ispaljena` with the ragdoll's position.
 */
using UnityEngine;

public class KontrolerBumerang : MonoBehaviour
{
    public float minimalno_vreme_nakon_jednog_ispaljivanja = 0.1f;

    public Transform kolajderZaPucanje;
    public Transform[] nizLepeza;
    /// <summary>
    /// Indexed in parallel with `nizLepeza`, so it needs at least as many entries.
    /// </summary>
    public Transform[] paterFamilias;
    float vremeKlika;

    Vector3 pozicijaklika = new Vector3(0, 0, 0);
    int indeksLepeze = -1;
    public bool namestenalepeza;

    public float koeficijent_impulsa = 2;

    public Transform Ragdoll;

    /// <summary>
    /// A release within 0.15 s of the press counts as a quick tap.
    /// </summary>
    float vremeRazlikeKlikaIBacanja = 0.15f;

    Vector3 pocetnaPozKlika = new Vector3(0, 0, 0);
    Vector3 krajnjaPozKlika = new Vector3(0, 0, 0);
    Vector3 smerIspaljivanja = new Vector3(0, 0, 0);

    /// <summary>
    /// The drag length, in world units, below which a quick release counts as a tap rather than a
    /// swipe.
    /// </summary>
    float granicaRazlikeVektora = 2;

    /// <summary>
    /// Gates all input; `OnEnable` sets it back to true.
    /// </summary>
    bool dozvoljen_klik = true;
    void OnEnable()
    {
        dozvoljen_klik = true;
    }
    // Use this for initialization
    void Start()
    {
    }
    public bool vremenski_ograniceno_ispaljivanje = false;

    bool daLiPostojiMaxbrojAktivnih = true;

    // Update is called once per frame
    void Update()
    {
        if (dozvoljen_klik)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // While a fan is held, new presses are ignored until it is released.
                if (Podesavanja.dozvoljenklik && !namestenalepeza)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.transform == kolajderZaPucanje)
                        {
                            pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            pozicijaklika.z = 0;
                            pocetnaPozKlika = pozicijaklika;
                            if (NadjiOdgovarajuciIndeks())
                            {
                                if (!vremenski_ograniceno_ispaljivanje)
                                {
                                    NamestiLepezu();
                                    vremeKlika = Time.time;
                                    namestenalepeza = true;
                                }
                                else
                                {
                                    // In time-limited mode a press within
                                    // `minimalno_vreme_nakon_jednog_ispaljivanja` of the last
                                    // placement places nothing, although the index search has
                                    // already advanced.
                                    if (Time.time - vremeKlika > minimalno_vreme_nakon_jednog_ispaljivanja)
                                    {
                                        NamestiLepezu();
                                        vremeKlika = Time.time;
                                        namestenalepeza = true;
                                    }
                                }

                            }

                        }
                    }
                }

            }
            else if (Input.GetMouseButtonUp(0) && namestenalepeza)
            {


                namestenalepeza = false;
                krajnjaPozKlika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                krajnjaPozKlika.z = 0;
                smerIspaljivanja = krajnjaPozKlika - pocetnaPozKlika;
                float temp = smerIspaljivanja.magnitude;
                // Examples: a release after 0.1 s with a 1-unit drag aims from the release point
                // to the ragdoll (mode 1). A 0.3-unit drag after 0.5 s uses the fixed downward
                // shot (mode 2). A drag of (3, 4) becomes (30, 40, 0) in mode 3.
                if (Time.time < vremeKlika + vremeRazlikeKlikaIBacanja && temp < granicaRazlikeVektora)
                {
                    NaciljajSaam(krajnjaPozKlika, new Vector3(Ragdoll.transform.position.x, Ragdoll.transform.position.y, Ragdoll.transform.position.z), 1);
                }
                else if(temp == 0)
                {
                    NaciljajSaam(pozicijaklika, krajnjaPozKlika,2);
                }
                else if(temp < 0.5f)
                {

                    NaciljajSaam(pozicijaklika, krajnjaPozKlika,2);
                }
                else
                {
                    NaciljajSaam(pocetnaPozKlika,krajnjaPozKlika,3);
                }
                Ispali();

            }
            // This also runs on the press frame, so the fan tracks the pointer from placement
            // until release.
            if (namestenalepeza)
            {
                VuciLepezuPoEkranu();
            }
        }

    }

    /// <summary>
    /// Mode 1 keeps the raw difference, and mode 3 scales the unit direction to length 50. Any
    /// other mode gives a fixed (0, -20, 0).
    /// </summary>
    void NaciljajSaam(Vector3 pozicija1, Vector3 pozicija2, int mod)
    {
        if (mod == 1)
        {
            smerIspaljivanja = pozicija2 - pozicija1;
        }
        else if(mod == 3)
        {
            smerIspaljivanja = (pozicija2 - pozicija1).normalized*50f;
        }
        else
        {
            smerIspaljivanja = new Vector3(0,-20,0);
        }
    }

    void VuciLepezuPoEkranu()
    {
        pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pozicijaklika.z = 0;
        nizLepeza[indeksLepeze].position = pozicijaklika;
    }
    void Ispali()
    {
        nizLepeza[indeksLepeze].SendMessage("Ispaljena",Ragdoll.transform.position);
    }
    
    void NamestiLepezu()
    {
        nizLepeza[indeksLepeze].parent = paterFamilias[indeksLepeze];
        // Toggling the fan off and on after reparenting makes Unity run its `OnDisable`/`OnEnable`
        // again.
        nizLepeza[indeksLepeze].gameObject.SetActive(false);
        nizLepeza[indeksLepeze].position = pozicijaklika;
        nizLepeza[indeksLepeze].gameObject.SetActive(true);
    }
    /// <summary>
    /// Uses the same wrap-around search for an inactive slot as the bomb placer. It returns false
    /// without choosing a fan when all of them are active.
    /// </summary>
    bool NadjiOdgovarajuciIndeks()
    {

        indeksLepeze++;
        if (indeksLepeze == nizLepeza.Length) { indeksLepeze = 0; }
        int temp_indeks = indeksLepeze;
        int prebrojanjeKoliko = 0;
        while (nizLepeza[temp_indeks].gameObject.activeInHierarchy && prebrojanjeKoliko < nizLepeza.Length)
        {
            prebrojanjeKoliko++;
            temp_indeks++;
            if (temp_indeks == nizLepeza.Length) { temp_indeks = 0; }
        }
        if (daLiPostojiMaxbrojAktivnih)
        {
            if (prebrojanjeKoliko != nizLepeza.Length)
            {
                indeksLepeze = temp_indeks;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            indeksLepeze = temp_indeks;
            return true;
        }

    }
}
