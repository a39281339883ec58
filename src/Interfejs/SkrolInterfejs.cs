/*
 * Runs a vertically scrolling weapon list for one weapon category, where the user drags or flicks
 * the list and taps entries to buy, assemble, upgrade or equip weapons. Update turns mouse input
 * into three phases: a drag that starts after a short hold, a tap on a quick release, and then a
 * decaying glide that springs back inside limits chosen by SrediInterfejs.varijanta_ratio.
 * Per-weapon upgraded, unlocked and assembling flags and the remaining assembly times sit in
 * parallel arrays indexed like clickable_obj. These are saved to PlayerPrefs under keys ending in
 * the category index. OnEnable reloads them and charges the wall-clock time since the last disable
 * or pause against running assemblies, and a timed tick in Update keeps counting down while the
 * screen is open. Equipping, opening the shop, sounds and mission progress are handed to other
 * objects through SendMessage.
 */
using UnityEngine;
using System;

/// <summary>
/// Index i means the same weapon in clickable_obj, every Holderi array, the price arrays and the
/// bool/time arrays. Entries of clickable_obj past niz_indekasa_oruzja.Length can still start a
/// scroll, but tapping them does nothing.
/// </summary>
public class SkrolInterfejs : MonoBehaviour {

    public GameObject KontrolerGlavniOruzja;
    public GameObject KontrolerGlavniInterfejs;
    public GameObject Assemble_dijalog;
    public GameObject Assembling_dijalog;
    /// <summary>
    /// Weapon ids sent to KontrolerGlavniOruzja when a normal weapon is equipped. Its length is the
    /// number of weapon entries every per-weapon loop walks and the size of the default flag
    /// arrays.
    /// </summary>
    public int[] niz_indekasa_oruzja;
    /// <summary>
    /// Ids sent instead of niz_indekasa_oruzja once a weapon has been upgraded, matched by the same
    /// index.
    /// </summary>
    public int[] niz_indekasa_upgradeovanih_oruzja;

    public float korak = 1.6f;
    public float dno = 8f;
    /// <summary>
    /// Largest vertical mouse travel, in world units between press and last drag sample, for a
    /// release to still count as a tap.
    /// </summary>
    public float granica_za_klik = .5f;
    public Transform obj_koji_se_pomera;
    /// <summary>
    /// Drag moves are applied only while the new y stays strictly between dno and vrh, so a finger
    /// pulled past either bound leaves the list where it last was.
    /// </summary>
    public float vrh;
    /// <summary>
    /// Scales the mouse's world-space travel before it is added to the list's start position, e.g.
    /// 0.5 moves the list half as far as the pointer.
    /// </summary>
    public float glob_skala_objekta_koji_se_pomera = 1f;

    /// <summary>
    /// Read once in Start: 4 or 6 shifts all scroll limits, and any other value keeps the defaults.
    /// </summary>
    public int broj_redova_oruzja = 5;

    /// <summary>
    /// Raycast targets that start a drag. Their child 0 and child 1 are swapped to show the normal
    /// or upgraded look of the weapon.
    /// </summary>
    public Transform[] clickable_obj;

    private float brzina_kretanja;
    private bool bool_prst_dole;
    private bool bool_prst_gore;
    private float vreme;
    private int temp_indeks_kliknutog_objekta;

    private Vector3 pocetna_pozicija_misa;
    private Vector3 trenutna_pozicija_misa;
    private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
    private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
    private Vector3 krajnja_pozicija_objekta_koji_se_pomera;

    private Vector3 temp_pozicija_misa;
    private Vector3 granica_pozicije;

    public Transform dugme_upgrade;
    private Transform temp_transform;

    /// <summary>
    /// Resting upper limits of the list's local y, one per screen ratio variant 1..5 (index
    /// ratio-1). The glide returns to these after an overscroll.
    /// </summary>
    private float[] niz1 = new float[5] {4.9f,  4.3f, 4f, 3.45f, 2.5f};
    /// <summary>
    /// Hard overscroll ceilings matching niz1 entry by entry. Each is exactly 1.6 above its niz1
    /// partner, the same margin used below zero with the -1.6 floor.
    /// </summary>
    private float[] niz2 = new float[5] {6.5f, 5.9f, 5.6f, 5.05f, 4.1f};

    /// <summary>
    /// Set when the upgrade button plays its press animation, so the next release plays the
    /// matching release animation exactly once.
    /// </summary>
    private bool pustena_animacija_dugmeta;
    private Transform transform_koji_se_animira;

    /// <summary>
    /// Upgrade mode: while true, a tap on an unlocked, not yet upgraded weapon tries to buy its
    /// upgrade instead of equipping it.
    /// </summary>
    private bool kliknuto_upgrade;

    public GameObject[] maske_za_upgrade;

    public GameObject Misije_Glavna;

    /// <summary>
    /// Time.time of the next assembly countdown tick. It starts at 0, so the first tick comes in
    /// the first frame after initialization finishes.
    /// </summary>
    private float pom_vreme_sk;

    public GameObject Kontroler_zvuka;

    private bool[] niz_falseova;

    /// <summary>
    /// Seconds that passed while the screen was disabled or paused, worked out once per enable and
    /// subtracted from every running assembly.
    /// </summary>
    private float proteklo_vreme_f;

    /// <summary>
    /// Blocks the countdown in Update until AktivirajStaTreba has loaded and adjusted the arrays,
    /// so time is not charged before offline time has been applied.
    /// </summary>
    private bool zavrsena_inicijalizacija;

    /// <summary>
    /// Makes sure the offline elapsed time is computed only once per enable, even when several
    /// weapons are assembling.
    /// </summary>
    private bool izracunato_vreme;

    /// <summary>
    /// The next three arrays and potrebno_vreme_za_sklapanje are replaced by the arrays read in
    /// ProcitajArraye, so their length is whatever was stored for the category.
    /// </summary>
    private bool[] bool_upgradeovana;
    private bool[] bool_otkljucana;
    private bool[] bool_sklapanje_u_toku;
    /// <summary>
    /// Inspector flag per weapon: a locked weapon marked here opens the assemble dialog on tap
    /// instead of being bought outright.
    /// </summary>
    public bool[] bool_sklapaju_se;

    /// <summary>
    /// Inspector values are only the defaults written on the first run. After that the field holds
    /// the stored remaining seconds per weapon, and unlocked weapons hold 0.
    /// </summary>
    public float[] potrebno_vreme_za_sklapanje;

    public GameObject[] HolderiZaCene;
    public GameObject[] HolderiZaCeneZaUpgrade;
    public Transform[] HolderiSliciceOruzja;
    public Transform[] HolderiSliciceUpgradeaOruzja;
    public GameObject[] HolderiZaTajmere;

    public IndeksiOtkljucanostICena HolderiOruzja;

    [System.Serializable]
    public class IndeksiOtkljucanostICena{
        public bool holder_Sekirice;
        public bool holder_Puske;
        public bool holder_Dinamiti;
        public bool holder_Pesnice;
        public bool holder_Buzdovan;
    }

    public GameObject Holder_Za_Uputstva_Za_Koriscenje;

    /// <summary>
    /// Suffix for every per-category PlayerPrefs key. It stays at its previous value, 0 on a fresh
    /// component, if no holder flag is set.
    /// </summary>
    private int indeks_kategorije_oruzja;

    public GameObject KontrolerHealth;

    public int[] cene_oruzja;
    public TextMesh[] cene_oruzja_txt;

    public int[] cene_upgrade_a;
    public TextMesh[] cene_upgrade_a_txt;

    /// <summary>
    /// Seconds between assembly countdown ticks and also the amount subtracted per tick.
    /// </summary>
    private float pom_korak = 1f;

    /// <summary>
    /// Weapon names by index, used only to label the unlock analytics event.
    /// </summary>
    public string[] imena_oruzja;

    /// <summary>
    /// Clearing both flags first stops the countdown and forces a fresh offline-time calculation
    /// for this enable.
    /// </summary>
    private void OnEnable() {
        zavrsena_inicijalizacija = false;
        izracunato_vreme = false;
        OsveziSpisakOruzja();
    }

	// Use this for initialization
	void Start () {
        // Moves every scroll limit by the same 1.7 for 4 or 6 rows, so the order of niz1 and the
        // 1.6 gap to niz2 are kept. With 4 rows, niz1[0] goes from 4.9 to 3.2.
        if (broj_redova_oruzja == 4) {
            for (int i = 0; i < niz1.Length; i++) {
                niz1[i] -= 1.7f;
                niz2[i] -= 1.7f;
            }
        } else if (broj_redova_oruzja == 6) {
            for (int i = 0; i < niz1.Length; i++) {
                niz1[i] += 1.7f;
                niz2[i] += 1.7f;
            }
        }
        // All three positions start at the list's current local position, so the glide and clamp
        // code has defined values before the first press.
        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
        krajnja_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
    }
	
	// Update is called once per frame
	void Update () {
        // A press only arms a drag when the ray hits one of clickable_obj. The time, the pointer's
        // world position and the list's position are saved here as the reference for drag, tap and
        // flick.
        if (Input.GetMouseButtonDown(0)) {
            Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit rayCastHit;
            if (Physics.Raycast(touchRay, out rayCastHit)) {
                for (int i = 0; i < clickable_obj.Length; i++) {
                    if (rayCastHit.transform == clickable_obj[i]) {
                        bool_prst_dole = true;
                        bool_prst_gore = false;
                        vreme = Time.time;
                        temp_indeks_kliknutog_objekta = i;
                        pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        trenutna_pozicija_misa = pocetna_pozicija_misa;
                        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
                        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(obj_koji_se_pomera.localPosition.x, obj_koji_se_pomera.localPosition.y, obj_koji_se_pomera.localPosition.z);
                        temp_transform = rayCastHit.transform;
                    }
                }
                // The upgrade button does not scroll the list. It only plays its press animation,
                // and the mode toggle waits for the release.
                if (rayCastHit.transform == dugme_upgrade) {
                    temp_transform = rayCastHit.transform;
                    KlikNaDoleDugmeUpgrade();
                }
            }
        } else if (Input.GetMouseButtonUp(0)) {
            // Resets the release animation to time 0 so a quick second release restarts it instead
            // of continuing.
            if (pustena_animacija_dugmeta) {
                transform_koji_se_animira.animation["Bounce3"].time = 0f;
                transform_koji_se_animira.animation.Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
            // Leaving the held state for the glide state happens even when the release turns out
            // to be a tap, so the snap-back logic below still runs.
            if (bool_prst_dole) {
                bool_prst_dole = false;
                bool_prst_gore = true;

                // A tap needs all of these: under 0.15 s held, the release ray on the same object
                // that was pressed, and vertical travel under granica_za_klik. Drag sampling
                // starts only after 0.12 s, so most quick taps still have zero recorded travel.
                if (Time.time - vreme < .15f) {
                    Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit rayCastHit;
                    if (Physics.Raycast(touchRay, out rayCastHit)) {
                        if (rayCastHit.transform == clickable_obj[temp_indeks_kliknutog_objekta]) {
                            if (Mathf.Abs(pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik) {
                                // Guards the per-weapon arrays against clickable objects that are
                                // not weapons.
                                if (temp_indeks_kliknutog_objekta < niz_indekasa_oruzja.Length) {
                                    // Chooses the action by state: an unlocked weapon is equipped
                                    // (upgraded or normal) or, in upgrade mode, has its upgrade
                                    // bought. A locked one opens the assembling dialog if it is
                                    // assembling, otherwise the assemble dialog or a direct
                                    // purchase.
                                    if (bool_otkljucana[temp_indeks_kliknutog_objekta]) {
                                        if (bool_upgradeovana[temp_indeks_kliknutog_objekta]) {
                                            Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                            AktivirajUpgradeovanoOruzje(temp_indeks_kliknutog_objekta);
                                        }else if(kliknuto_upgrade){
                                            Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                            kliknuto_upgrade = false;
                                            Probaj_Upgrade(temp_indeks_kliknutog_objekta);
                                        }else {
                                            Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                            AktivirajObicnoOruzje(temp_indeks_kliknutog_objekta);
                                        }
                                    } else if (bool_sklapanje_u_toku[temp_indeks_kliknutog_objekta]) {
                                        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                        OtvoriAssemblingDijalog(temp_indeks_kliknutog_objekta);
                                    }else {
                                        // In upgrade mode a locked weapon is not bought or
                                        // assembled. The tap only leaves upgrade mode below.
                                        if (!kliknuto_upgrade) {
                                            if (bool_sklapaju_se[temp_indeks_kliknutog_objekta]) {
                                                Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                                OtvoriDijalogZaSklapanje(temp_indeks_kliknutog_objekta);
                                            }else {
                                                Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                                Probaj_Kupovinu(temp_indeks_kliknutog_objekta);
                                            }
                                        }
                                    }

                                    // Any tap that did not consume upgrade mode, such as an
                                    // upgraded or locked weapon, switches the mode off and
                                    // restores the normal entry look.
                                    if (kliknuto_upgrade) {
                                        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                                        KliknutoUpgrade();
                                    }
                                }
                            }
                        }
                    }
                }

                // Sets the glide target and speed: above-zero-speed pull back to 0 when the list
                // is below 0, a pull down to the ratio's niz1 limit when it is above it, otherwise
                // a flick.
                if (obj_koji_se_pomera.localPosition.y < 0f) {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
                    brzina_kretanja = 3f;
                } else {
                    //PRVO BROJ 5
                    if (SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
                        brzina_kretanja = -3f;
                    } else if (SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
                        brzina_kretanja = -3f;
                    } else if (SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
                        brzina_kretanja = -3f;
                    } else if (SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
                        brzina_kretanja = -3f;
                    } else if (obj_koji_se_pomera.localPosition.y > niz1[0]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
                        brzina_kretanja = -3f;
                    } else {
                        // Flick speed comes from the pointer's move since the last drag sample in
                        // one frame. For example 0.2 units in a 0.02 s frame gives 0.1*0.2/0.02 =
                        // 1, and the target is 0.25 units further on.
                        brzina_kretanja = .1f * (Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y) / Time.deltaTime;
                        krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + .25f * brzina_kretanja;
                    }
                }
            } else if(temp_transform==dugme_upgrade){
                Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit rayCastHit;
                if (Physics.Raycast(touchRay, out rayCastHit)) {
                    if (rayCastHit.transform == dugme_upgrade) {
                        Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
                        KliknutoUpgrade();
                    }
                }
            }
        } else if (bool_prst_dole && Time.time - vreme > .12f) {
            trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float y_distanca = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
            y_distanca *= glob_skala_objekta_koji_se_pomera;
            trenutna_pozicija_objekta_koji_se_pomera.y = y_distanca + pocetna_pozicija_objekta_koji_se_pomera.y;
            // Out-of-range positions are skipped rather than clamped, so the list stays at its
            // last valid spot.
            if (trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh) {
                obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
            }
        } else if (bool_prst_gore) {
            // Each glide frame keeps 80% of the speed. From 3 it drops under the 0.15 stop
            // threshold after 14 frames.
            brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, .2f);
            if (brzina_kretanja > 0f) {
                // The step grows with speed in both directions (0.05 + |speed|*0.05); the sign
                // only shows that the list is moving. MoveTowards never passes the target.
                obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x, krajnja_pozicija_objekta_koji_se_pomera.y, krajnja_pozicija_objekta_koji_se_pomera.z), 0.05f + brzina_kretanja * .05f);
            } else if (brzina_kretanja < 0f) {
                obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, new Vector3(krajnja_pozicija_objekta_koji_se_pomera.x, krajnja_pozicija_objekta_koji_se_pomera.y, krajnja_pozicija_objekta_koji_se_pomera.z), 0.05f - brzina_kretanja * .05f);
            }
            // Once nearly stopped, the list is checked again and sent back inside the limits with
            // a stronger speed (5), or the glide ends if it is already in range.
            if (Mathf.Abs(brzina_kretanja) < .15f) {
                if (obj_koji_se_pomera.localPosition.y < 0f) {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
                    brzina_kretanja = 3f;
                } else {
                    //PRVO BROJ 5
                    if (SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz1[4]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
                        brzina_kretanja = -5f;
                    } else if (SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz1[3]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
                        brzina_kretanja = -5f;
                    } else if (SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz1[2]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
                        brzina_kretanja = -5f;
                    } else if (SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz1[1]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
                        brzina_kretanja = -5f;
                    } else if (obj_koji_se_pomera.localPosition.y > niz1[0]) {
                        krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
                        brzina_kretanja = -5f;
                    } else {
                        // Ending the glide here is the only place, apart from a new press, that
                        // leaves the glide state.
                        brzina_kretanja = 0f;
                        bool_prst_gore = false;
                    }
                }
            }

            // Hard clamps run every glide frame: the list is pinned at -1.6 below or at the
            // ratio's niz2 ceiling above, then springs back toward 0 or the matching niz1 limit.
            if (obj_koji_se_pomera.localPosition.y < -1.6f) {
                trenutna_pozicija_objekta_koji_se_pomera.y = -1.6f;
                obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = 0f;
                brzina_kretanja = 5f;
            } else {
                //PRVO BROJ 5
                if (SrediInterfejs.varijanta_ratio == 5 && obj_koji_se_pomera.localPosition.y > niz2[4]) {
                    trenutna_pozicija_objekta_koji_se_pomera.y = niz2[4];
                    obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                    krajnja_pozicija_objekta_koji_se_pomera.y = niz1[4];
                    brzina_kretanja = -5f;
                } else if (SrediInterfejs.varijanta_ratio == 4 && obj_koji_se_pomera.localPosition.y > niz2[3]) {
                    trenutna_pozicija_objekta_koji_se_pomera.y = niz2[3];
                    obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                    krajnja_pozicija_objekta_koji_se_pomera.y = niz1[3];
                    brzina_kretanja = -5f;
                } else if (SrediInterfejs.varijanta_ratio == 3 && obj_koji_se_pomera.localPosition.y > niz2[2]) {
                    trenutna_pozicija_objekta_koji_se_pomera.y = niz2[2];
                    obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                    krajnja_pozicija_objekta_koji_se_pomera.y = niz1[2];
                    brzina_kretanja = -5f;
                } else if (SrediInterfejs.varijanta_ratio == 2 && obj_koji_se_pomera.localPosition.y > niz2[1]) {
                    trenutna_pozicija_objekta_koji_se_pomera.y = niz2[1];
                    obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                    krajnja_pozicija_objekta_koji_se_pomera.y = niz1[1];
                    brzina_kretanja = -5f;
                } else if (obj_koji_se_pomera.localPosition.y > niz2[0]) {
                    trenutna_pozicija_objekta_koji_se_pomera.y = niz2[0];
                    obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                    krajnja_pozicija_objekta_koji_se_pomera.y = niz1[0];
                    brzina_kretanja = -5f;
                }
            }
        }

        // Countdown for running assemblies, once every pom_korak seconds. A remaining time of 2.5
        // becomes -0.5 after three ticks, and the weapon is then unlocked with the unlock sound.
        if (pom_vreme_sk < Time.time && zavrsena_inicijalizacija) {
            pom_vreme_sk = Time.time + pom_korak;
            for (int i = 0; i < bool_sklapanje_u_toku.Length; i++) {
                if (bool_sklapanje_u_toku[i]) {
                    // Only the in-memory value changes here. It reaches PlayerPrefs through
                    // Setuj_Arraye on unlock, disable or pause.
                    potrebno_vreme_za_sklapanje[i] -= pom_korak;
                    if (potrebno_vreme_za_sklapanje[i] < 0) {
                        Kontroler_zvuka.SendMessage("Weapon_Unlock");
                        OtkljucajOruzje(i);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the upgrade button's press animation from its start and remembers which transform the
    /// release animation must play on.
    /// </summary>
    private void KlikNaDoleDugmeUpgrade() {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme_upgrade;
        transform_koji_se_animira.animation["Bounce2"].time = 0f;
        transform_koji_se_animira.animation.Play("Bounce2");
    }

    /// <summary>
    /// Buys the upgrade from the stored coin count, which defaults to 1000 when no count has been
    /// saved. On success the coins and flags are saved, other controllers are told to refresh, and
    /// the upgraded weapon is shown, equipped and checked for missions. Otherwise the coin shop
    /// opens.
    /// </summary>
    private void Probaj_Upgrade(int ind_kliknutog_objekta) {
        int cena_oruzja = cene_upgrade_a[ind_kliknutog_objekta];
        int br_novcica = PlayerPrefs.GetInt("br_novcica", 1000);
        if (br_novcica >= cena_oruzja) {
            br_novcica -= cena_oruzja;
            PlayerPrefs.SetInt("br_novcica", br_novcica);
            KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
            bool_upgradeovana[ind_kliknutog_objekta] = true;
            Setuj_Arraye();
            KontrolerHealth.SendMessage("ProveriUpgradeOruzja");

            Kontroler_zvuka.SendMessage("Weapon_Upgrade");

            Prikazi_Upgrade_ovano_oruzje(ind_kliknutog_objekta);
            AktivirajUpgradeovanoOruzje(ind_kliknutog_objekta);

            Proveri_oruzje_zbog_misija(ind_kliknutog_objekta);
            
        } else {
            OtvoriShop(ind_kliknutog_objekta);
        }
    }

    /// <summary>
    /// Switches upgrade mode and, for every unlocked weapon not yet upgraded, swaps clickable
    /// children to preview or undo the upgraded look. Already upgraded weapons are skipped because
    /// they show that look permanently.
    /// </summary>
    private void KliknutoUpgrade() {
        kliknuto_upgrade = !kliknuto_upgrade;
        if (kliknuto_upgrade) {
            for (int i = 0; i < niz_indekasa_oruzja.Length; i++) {
                if (bool_upgradeovana[i])
                    continue;
                if (bool_otkljucana[i]) {
                    clickable_obj[i].GetChild(0).gameObject.SetActive(false);
                    clickable_obj[i].GetChild(1).gameObject.SetActive(true);
                }
            }
            Maske_Za_Upgrade(true);
        } else {
            for (int i = 0; i < niz_indekasa_oruzja.Length; i++) {
                if (bool_upgradeovana[i])
                    continue;
                if (bool_otkljucana[i]) {
                    clickable_obj[i].GetChild(0).gameObject.SetActive(true);
                    clickable_obj[i].GetChild(1).gameObject.SetActive(false);
                }
            }
            Maske_Za_Upgrade(false);
        }
    }

    /// <summary>
    /// Shows or hides every upgrade mask object together.
    /// </summary>
    private void Maske_Za_Upgrade(bool ukljuci_ili_iskljuci) {
        for (int i = 0; i < maske_za_upgrade.Length; i++) {
            maske_za_upgrade[i].SetActive(ukljuci_ili_iskljuci);
        }
    }

    /// <summary>
    /// Rebuilds the whole list from saved data. The category must be set first because every
    /// PlayerPrefs key below depends on it, and the defaults are written only on the category's
    /// first run before reading.
    /// </summary>
    public void OsveziSpisakOruzja() {
        Setuj_kategoriju_oruzja();
        Setuj_Cene();
        Setuj_Cene_Upgrade_a();

        if (DaLiJePrviPut()) {
            Setuj_Arraye_Na_Pocetku();
            ProcitajArraye();
        } else {
            ProcitajArraye();
        }
        AktivirajStaTreba();
    }

    /// <summary>
    /// First set flag wins, so with several flags true the earlier category in this order is used.
    /// </summary>
    private void Setuj_kategoriju_oruzja() {
        if (HolderiOruzja.holder_Sekirice) {
            indeks_kategorije_oruzja = 1;
        } else if (HolderiOruzja.holder_Puske) {
            indeks_kategorije_oruzja = 2;
        } else if (HolderiOruzja.holder_Dinamiti) {
            indeks_kategorije_oruzja = 3;
        } else if (HolderiOruzja.holder_Pesnice) {
            indeks_kategorije_oruzja = 4;
        } else if (HolderiOruzja.holder_Buzdovan) {
            indeks_kategorije_oruzja = 5;
        }
    }

    /// <summary>
    /// Returns true only the first time a category is seen and records that at once, so the
    /// defaults are written once per category.
    /// </summary>
    private bool DaLiJePrviPut() {
        // For category 4, a stored marker value of 2 resets its assembling flags and times to the
        // inspector defaults and brings the marker back to 1, without touching unlocked or
        // upgraded flags.
        if (indeks_kategorije_oruzja == 4) {
            if (PlayerPrefs.GetInt("prviput" + indeks_kategorije_oruzja) == 2) {
                niz_falseova = new bool[niz_indekasa_oruzja.Length];
                PlayerPrefsX.SetBoolArray("sklapanje_u_toku_4", niz_falseova);
                PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_4", potrebno_vreme_za_sklapanje);
                PlayerPrefs.SetInt("setovani_array_i_4", 1);
                PlayerPrefs.SetInt("prviput" + indeks_kategorije_oruzja, 1);
            }
        }

        if (PlayerPrefs.HasKey("prviput" + indeks_kategorije_oruzja))
            return false;
        PlayerPrefs.SetInt("prviput" + indeks_kategorije_oruzja, 1);
        return true;
    }

    /// <summary>
    /// Writes all-false upgraded, unlocked and assembling arrays, sized to the weapon count, plus
    /// the inspector assembly times for the selected category. It uses the same flag order as
    /// Setuj_kategoriju_oruzja, so the suffixes match indeks_kategorije_oruzja.
    /// </summary>
    private void Setuj_Arraye_Na_Pocetku() {
        niz_falseova = new bool[niz_indekasa_oruzja.Length];
        if (HolderiOruzja.holder_Sekirice) {
            PlayerPrefsX.SetBoolArray("upgradeovana_1", niz_falseova);
            PlayerPrefsX.SetBoolArray("otkljucana_1", niz_falseova);
            PlayerPrefsX.SetBoolArray("sklapanje_u_toku_1", niz_falseova);
            PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_1", potrebno_vreme_za_sklapanje);
            PlayerPrefs.SetInt("setovani_array_i_1", 1);
        } else if (HolderiOruzja.holder_Puske) {
            PlayerPrefsX.SetBoolArray("upgradeovana_2", niz_falseova);
            PlayerPrefsX.SetBoolArray("otkljucana_2", niz_falseova);
            PlayerPrefsX.SetBoolArray("sklapanje_u_toku_2", niz_falseova);
            PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_2", potrebno_vreme_za_sklapanje);
            PlayerPrefs.SetInt("setovani_array_i_2", 1);
        } else if (HolderiOruzja.holder_Dinamiti) {
            PlayerPrefsX.SetBoolArray("upgradeovana_3", niz_falseova);
            PlayerPrefsX.SetBoolArray("otkljucana_3", niz_falseova);
            PlayerPrefsX.SetBoolArray("sklapanje_u_toku_3", niz_falseova);
            PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_3", potrebno_vreme_za_sklapanje);
            PlayerPrefs.SetInt("setovani_array_i_3", 1);
        } else if (HolderiOruzja.holder_Pesnice) {
            PlayerPrefsX.SetBoolArray("upgradeovana_4", niz_falseova);
            PlayerPrefsX.SetBoolArray("otkljucana_4", niz_falseova);
            PlayerPrefsX.SetBoolArray("sklapanje_u_toku_4", niz_falseova);
            PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_4", potrebno_vreme_za_sklapanje);
            PlayerPrefs.SetInt("setovani_array_i_4", 1);
        } else if (HolderiOruzja.holder_Buzdovan) {
            PlayerPrefsX.SetBoolArray("upgradeovana_5", niz_falseova);
            PlayerPrefsX.SetBoolArray("otkljucana_5", niz_falseova);
            PlayerPrefsX.SetBoolArray("sklapanje_u_toku_5", niz_falseova);
            PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_5", potrebno_vreme_za_sklapanje);
            PlayerPrefs.SetInt("setovani_array_i_5", 1);
        }
    }

    /// <summary>
    /// Replaces the four state arrays with the stored ones for the selected category, including the
    /// assembly times, which overwrite the inspector values.
    /// </summary>
    private void ProcitajArraye() {
        if (HolderiOruzja.holder_Sekirice) {
            bool_upgradeovana = PlayerPrefsX.GetBoolArray("upgradeovana_1");
            bool_otkljucana = PlayerPrefsX.GetBoolArray("otkljucana_1");
            bool_sklapanje_u_toku = PlayerPrefsX.GetBoolArray("sklapanje_u_toku_1");
            potrebno_vreme_za_sklapanje = PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_1");
        } else if (HolderiOruzja.holder_Puske) {
            bool_upgradeovana = PlayerPrefsX.GetBoolArray("upgradeovana_2");
            bool_otkljucana = PlayerPrefsX.GetBoolArray("otkljucana_2");
            bool_sklapanje_u_toku = PlayerPrefsX.GetBoolArray("sklapanje_u_toku_2");
            potrebno_vreme_za_sklapanje = PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_2");
        } else if (HolderiOruzja.holder_Dinamiti) {
            bool_upgradeovana = PlayerPrefsX.GetBoolArray("upgradeovana_3");
            bool_otkljucana = PlayerPrefsX.GetBoolArray("otkljucana_3");
            bool_sklapanje_u_toku = PlayerPrefsX.GetBoolArray("sklapanje_u_toku_3");
            potrebno_vreme_za_sklapanje = PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_3");
        } else if (HolderiOruzja.holder_Pesnice) {
            bool_upgradeovana = PlayerPrefsX.GetBoolArray("upgradeovana_4");
            bool_otkljucana = PlayerPrefsX.GetBoolArray("otkljucana_4");
            bool_sklapanje_u_toku = PlayerPrefsX.GetBoolArray("sklapanje_u_toku_4");
            potrebno_vreme_za_sklapanje = PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_4");
        } else if (HolderiOruzja.holder_Buzdovan) {
            bool_upgradeovana = PlayerPrefsX.GetBoolArray("upgradeovana_5");
            bool_otkljucana = PlayerPrefsX.GetBoolArray("otkljucana_5");
            bool_sklapanje_u_toku = PlayerPrefsX.GetBoolArray("sklapanje_u_toku_5");
            potrebno_vreme_za_sklapanje = PlayerPrefsX.GetFloatArray("preostalo_vreme_za_sklapanje_5");
        }
    }

    /// <summary>
    /// Child 0/1 of the clickable entry and of the upgrade-image holder are switched in opposite
    /// directions, and the upgrade price is hidden. Prikazi_NEUPGRADE_ovano_oruzje below is the
    /// exact reverse.
    /// </summary>
    private void Prikazi_Upgrade_ovano_oruzje(int i_indeks_oruzja) {
        clickable_obj[i_indeks_oruzja].GetChild(0).gameObject.SetActive(false);
        clickable_obj[i_indeks_oruzja].GetChild(1).gameObject.SetActive(true);
        HolderiSliciceUpgradeaOruzja[i_indeks_oruzja].GetChild(0).gameObject.SetActive(true);
        HolderiSliciceUpgradeaOruzja[i_indeks_oruzja].GetChild(1).gameObject.SetActive(false);

        HolderiZaCeneZaUpgrade[i_indeks_oruzja].SetActive(false);
    }

    private void Prikazi_NEUPGRADE_ovano_oruzje(int i_indeks_oruzja) {
        clickable_obj[i_indeks_oruzja].GetChild(0).gameObject.SetActive(true);
        clickable_obj[i_indeks_oruzja].GetChild(1).gameObject.SetActive(false);
        HolderiSliciceUpgradeaOruzja[i_indeks_oruzja].GetChild(0).gameObject.SetActive(false);
        HolderiSliciceUpgradeaOruzja[i_indeks_oruzja].GetChild(1).gameObject.SetActive(true);

        HolderiZaCeneZaUpgrade[i_indeks_oruzja].SetActive(true);
    }

    /// <summary>
    /// Applies the loaded state to the visuals, then subtracts offline time from running
    /// assemblies. The arrays are saved first, before this subtraction; the reduced times are saved
    /// later on unlock, disable or pause.
    /// </summary>
    private void AktivirajStaTreba() {
        Setuj_Arraye();

        for (int i = 0; i < niz_indekasa_oruzja.Length; i++) {
            if (bool_upgradeovana[i]) {
                Prikazi_Upgrade_ovano_oruzje(i);
            } else {
                Prikazi_NEUPGRADE_ovano_oruzje(i);
            }
            if (bool_otkljucana[i]) {
                HolderiZaCene[i].SetActive(false);
                HolderiSliciceOruzja[i].GetChild(0).gameObject.SetActive(true);
                HolderiSliciceOruzja[i].GetChild(1).gameObject.SetActive(false);
            } else if (bool_sklapanje_u_toku[i]) {
                HolderiZaCene[i].SetActive(false);
                // The offline time is computed on the first assembling weapon only and reused for
                // the rest.
                if (!izracunato_vreme) {
                    proteklo_vreme_f = Izracunaj_Proteklo_Vreme();
                }
                HolderiSliciceOruzja[i].GetChild(0).gameObject.SetActive(false);
                HolderiSliciceOruzja[i].GetChild(1).gameObject.SetActive(true);
                HolderiZaTajmere[i].SetActive(true);
                // Example: 600 s offline unlocks a weapon with 450 s left, while one with 900 s
                // left continues with 300 s.
                if (potrebno_vreme_za_sklapanje[i] < proteklo_vreme_f) {
                    OtkljucajOruzje(i);
                } else {
                    potrebno_vreme_za_sklapanje[i] -= proteklo_vreme_f;
                }
            } else {
                HolderiZaCene[i].SetActive(true);
                HolderiSliciceOruzja[i].GetChild(0).gameObject.SetActive(false);
                HolderiSliciceOruzja[i].GetChild(1).gameObject.SetActive(true);
            }
        }

        // Only from here does the countdown in Update start subtracting time.
        zavrsena_inicijalizacija = true;

    }

    /// <summary>
    /// Gives the seconds between now and the timestamp saved in OnDisable for this category. It
    /// returns 0 when no timestamp exists or the clock reads earlier than the saved value, for
    /// example saved 1000 and now 1600 gives 600.
    /// </summary>
    private float Izracunaj_Proteklo_Vreme() {

        // Seconds are counted from a fixed UTC reference instant, the same one OnDisable uses, so
        // the two values can be subtracted.
        System.DateTime epochUTC = new System.DateTime(2014, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        long currentEpochUTC = (long)(System.DateTime.UtcNow - epochUTC).TotalSeconds;

        int zapamceno_vreme = 0;
        int ukupno_vreme_proteklo = 0;
        if (PlayerPrefs.HasKey("zapamceno_vreme" + indeks_kategorije_oruzja)) {

            zapamceno_vreme = PlayerPrefs.GetInt("zapamceno_vreme" + indeks_kategorije_oruzja, 0);
            // Moving the device clock backwards gives a non-positive difference, which is treated
            // as no time passed.
            ukupno_vreme_proteklo = ((int)currentEpochUTC) - zapamceno_vreme;
            if (ukupno_vreme_proteklo <= 0) {
                currentEpochUTC = 0;
                ukupno_vreme_proteklo = 0;
            }
        }
        izracunato_vreme = true;
        return ukupno_vreme_proteklo;
    }

    /// <summary>
    /// Equips the upgraded variant by its own id and closes the weapon interface.
    /// </summary>
    private void AktivirajUpgradeovanoOruzje(int indeks_kliknutog_objekta) {
        KontrolerGlavniOruzja.SendMessage("PromeniOruzjeParam", niz_indekasa_upgradeovanih_oruzja[indeks_kliknutog_objekta]);
        KontrolerGlavniInterfejs.SendMessage("IskljuciInterfejs");
    }

    /// <summary>
    /// The first time each weapon id is equipped, its usage instructions are shown with id + 1 and
    /// a PlayerPrefs marker prevents repeats. For id 3 the marker is aktivirano_3 and the
    /// instruction index is 4.
    /// </summary>
    private void AktivirajObicnoOruzje(int indeks_kliknutog_objekta) {
        if (!PlayerPrefs.HasKey("aktivirano_" + niz_indekasa_oruzja[indeks_kliknutog_objekta])) {
            Holder_Za_Uputstva_Za_Koriscenje.SendMessage("Aktiviraj_Uputstvo", (niz_indekasa_oruzja[indeks_kliknutog_objekta] + 1));
            PlayerPrefs.SetInt("aktivirano_" + niz_indekasa_oruzja[indeks_kliknutog_objekta], 1);
        }
        KontrolerGlavniOruzja.SendMessage("PromeniOruzjeParam", niz_indekasa_oruzja[indeks_kliknutog_objekta]);
        KontrolerGlavniInterfejs.SendMessage("IskljuciInterfejs");
    }

    /// <summary>
    /// Hands the weapon id, category, price and position in the list to the assemble dialog through
    /// PlayerPrefs before activating it. SklapajBre later reads the saved position back.
    /// </summary>
    private void OtvoriDijalogZaSklapanje(int indeks_kliknutog_objekta) {
        PlayerPrefs.SetInt("indeks_oruzja_za_sklapanje", niz_indekasa_oruzja[indeks_kliknutog_objekta]);
        PlayerPrefs.SetInt("indeks_kategorije_oruzja", indeks_kategorije_oruzja);
        PlayerPrefs.SetInt("trenutna_cena", cene_oruzja[indeks_kliknutog_objekta]);
        //u slucaju brzog sklapanja
        PlayerPrefs.SetInt("indeks_unutar_kategorije", indeks_kliknutog_objekta);
        Assemble_dijalog.SetActive(true);
    }

    /// <summary>
    /// Direct purchase with the same coin rules as Probaj_Upgrade: on success the weapon is
    /// unlocked, the unlock sound plays and the weapon is equipped at once.
    /// </summary>
    private void Probaj_Kupovinu(int ind_kliknutog_objekta) {
        int cena_oruzja = cene_oruzja[ind_kliknutog_objekta];
        int br_novcica = PlayerPrefs.GetInt("br_novcica", 1000);
        if (br_novcica >= cena_oruzja) {
            br_novcica -= cena_oruzja;
            PlayerPrefs.SetInt("br_novcica", br_novcica);
            KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
            OtkljucajOruzje(ind_kliknutog_objekta);
            Kontroler_zvuka.SendMessage("Weapon_Unlock");
            AktivirajObicnoOruzje(ind_kliknutog_objekta);
        } else {
            OtvoriShop(ind_kliknutog_objekta);
        }
    }

    /// <summary>
    /// The index is not used: a shortage of coins always leads to the same coin shop entry point.
    /// </summary>
    private void OtvoriShop(int ind_kliknutog_objekta) {
        KontrolerGlavniInterfejs.SendMessage("KlikNaDugmePlusNovcici");
    }

    /// <summary>
    /// Like OtvoriDijalogZaSklapanje but without a price, for a weapon whose assembly is already
    /// running.
    /// </summary>
    private void OtvoriAssemblingDijalog(int indeks_kliknutog_objekta) {
        PlayerPrefs.SetInt("indeks_oruzja_za_sklapanje", niz_indekasa_oruzja[indeks_kliknutog_objekta]);
        PlayerPrefs.SetInt("indeks_kategorije_oruzja", indeks_kategorije_oruzja);
        PlayerPrefs.SetInt("indeks_unutar_kategorije", indeks_kliknutog_objekta);
        Assembling_dijalog.SetActive(true);
    }

    /// <summary>
    /// Marks the weapon as finished and unlocked, shows its unlocked image and saves the arrays. It
    /// is reached from a purchase, the countdown tick or offline catch-up.
    /// </summary>
    private void OtkljucajOruzje(int i) {
        potrebno_vreme_za_sklapanje[i] = 0f;
        bool_sklapanje_u_toku[i] = false;
        bool_otkljucana[i] = true;
        HolderiZaCene[i].SetActive(false);
        HolderiSliciceOruzja[i].GetChild(0).gameObject.SetActive(true);
        HolderiSliciceOruzja[i].GetChild(1).gameObject.SetActive(false);
        Setuj_Arraye();

        // A value of 10 under assembling_oruzje asks for the unlocked weapon to be equipped right
        // away. It is reset to 1 so only one unlock equips, and a missing key reads as 1.
        if (PlayerPrefs.GetInt("assembling_oruzje", 1) == 10) {
            PlayerPrefs.SetInt("assembling_oruzje", 1);
            AktivirajObicnoOruzje(i);
        }

        // Every unlock path sends the analytics event, so imena_oruzja must have an entry for
        // every weapon index.
        Prijavi_Flurry_Event(i);
    }

    /// <summary>
    /// Leaves upgrade mode, saves the arrays and stores the current second count so the next enable
    /// can charge the time spent away against running assemblies.
    /// </summary>
    void OnDisable() {
        kliknuto_upgrade = false;
        Maske_Za_Upgrade(false);
        Setuj_Arraye();

        System.DateTime epochUTC = new System.DateTime(2014, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        long currentEpochUTC = (long)(System.DateTime.UtcNow - epochUTC).TotalSeconds;
        // The timestamp is stored per category, so each list measures its own offline time.
        PlayerPrefs.SetInt("zapamceno_vreme" + indeks_kategorije_oruzja, (int)currentEpochUTC);
    }

    /// <summary>
    /// Saves the four state arrays under the current category's keys. The assembly times stored
    /// here are the remaining seconds read back on the next enable.
    /// </summary>
    private void Setuj_Arraye() {
        PlayerPrefsX.SetBoolArray("upgradeovana_" + indeks_kategorije_oruzja, bool_upgradeovana);
        PlayerPrefsX.SetBoolArray("otkljucana_" + indeks_kategorije_oruzja, bool_otkljucana);
        PlayerPrefsX.SetBoolArray("sklapanje_u_toku_" + indeks_kategorije_oruzja, bool_sklapanje_u_toku);
        PlayerPrefsX.SetFloatArray("preostalo_vreme_za_sklapanje_" + indeks_kategorije_oruzja, potrebno_vreme_za_sklapanje);
    }

    /// <summary>
    /// Starts assembling the weapon whose list position the dialog-opening methods wrote to
    /// indeks_unutar_kategorije. It swaps its price for a timer and saves, after which the Update
    /// tick counts its time down.
    /// </summary>
    public void SklapajBre() {
        int indeks_kliknutog_objekta = PlayerPrefs.GetInt("indeks_unutar_kategorije");
        bool_sklapanje_u_toku[indeks_kliknutog_objekta] = true;
        HolderiZaCene[indeks_kliknutog_objekta].SetActive(false);
        HolderiZaTajmere[indeks_kliknutog_objekta].SetActive(true);
        Setuj_Arraye();
    }

    /// <summary>
    /// Writes each price into its TextMesh, so cene_oruzja_txt needs at least as many entries as
    /// cene_oruzja.
    /// </summary>
    private void Setuj_Cene() {
        for (int i = 0; i < cene_oruzja.Length; i++) {
            cene_oruzja_txt[i].text = cene_oruzja[i].ToString();
        }
    }

    /// <summary>
    /// The loop runs over the length of cene_oruzja while reading cene_upgrade_a and its texts, so
    /// all three arrays need at least that many entries.
    /// </summary>
    private void Setuj_Cene_Upgrade_a() {
        for (int i = 0; i < cene_oruzja.Length; i++) {
            cene_upgrade_a_txt[i].text = cene_upgrade_a[i].ToString();
        }
    }

    /// <summary>
    /// Reports mission progress for particular list positions within particular categories. The
    /// Dinamiti category and all other positions send nothing.
    /// </summary>
    private void Proveri_oruzje_zbog_misija(int ind_kliknutog_objekta) {
        if (HolderiOruzja.holder_Sekirice) {
            if (ind_kliknutog_objekta == 6) {
                Misije_Glavna.SendMessage("Upgrade", 4);
            } else if (ind_kliknutog_objekta == 14) {
                Misije_Glavna.SendMessage("Upgrade", 2);
            }
        } else if (HolderiOruzja.holder_Puske) {
            if (ind_kliknutog_objekta == 14) {
                Misije_Glavna.SendMessage("Upgrade", 3);
            }
        } else if (HolderiOruzja.holder_Pesnice) {
            if (ind_kliknutog_objekta == 5) {
                Misije_Glavna.SendMessage("Upgrade", 1);
            } else if (ind_kliknutog_objekta == 8) {
                Misije_Glavna.SendMessage("Upgrade", 6);
            } else if (ind_kliknutog_objekta == 2) {
                Misije_Glavna.SendMessage("Upgrade", 5);
            }
        } else if (HolderiOruzja.holder_Buzdovan) {
            if (ind_kliknutog_objekta == 7) {
                Misije_Glavna.SendMessage("Upgrade", 7);
            }
        }
    }

    /// <summary>
    /// Sends one analytics event per unlock, labelled with the weapon's name.
    /// </summary>
    private void Prijavi_Flurry_Event(int indeks_oruzja) {
        Komunikacija.Sistem.Flurry_Event("&-Oruzje - " + imena_oruzja[indeks_oruzja]);
    }

    /// <summary>
    /// Pausing saves state and the timestamp just as a disable does, and resuming reloads and
    /// applies offline time as an enable does, so time in the background counts toward assemblies.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {
            Pauza();
        } else {
            Resume();
        }
    }

    /// <summary>
    /// Delegates to OnDisable so pausing and disabling save exactly the same data.
    /// </summary>
    private void Pauza() {
        OnDisable();
    }

    /// <summary>
    /// Delegates to OnEnable, which also clears the initialization flag, so the countdown waits
    /// until the reload has finished.
    /// </summary>
    private void Resume() {
        OnEnable();
    }

}
