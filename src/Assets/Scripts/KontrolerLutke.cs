/*
 * Runs a puppet built from rigidbody parts in delovi. The player drags one part with the mouse,
 * and on release the body is thrown by the last frame's mouse motion and kept inside the corners
 * held by Podesavanja. Repeating invokes and coroutines make it hop or shuffle on its own, swap
 * crossed limbs back into place, and push it upright after each health report. Public methods show
 * or hide bruise, shirt, eye, mouth, ice and speech-bubble objects and tint sprites through step
 * counters that the healing method winds back down. Flags such as kliknuto, proverarotacije,
 * proverapolozaja, bool_vrati_se and bool_ispravi keep Update, FixedUpdate and the coroutines in
 * step.
 */
using System.Collections;
using UnityEngine;

public class KontrolerLutke : MonoBehaviour {

    // ------------------------------- META PODACI ------------------------------- 

    // ------- INSPECTOR

    public Transform test_obj_za_proveru_ukrstenih_nogu_L;
    /// <summary>
    /// Helper transforms that ProveriUkrsteneNoge moves onto two parts in turn; it compares their
    /// localPosition values, so both should share a parent for the comparison to be meaningful.
    /// </summary>
    public Transform test_obj_za_proveru_ukrstenih_nogu_D;

    public enum Diktator {
        Hitler,
        Bin_Laden,
        Al_Capone,
        Gadafi,
        Idi_Amin,
        King_Herod,
        Pol_Pot,
        Sadam_Husein,
        Vlad_Tepesh,
        Stalin,
        Chairman_Mao

    };

    /// <summary>
    /// Chooses which text list Aktiviraj_Oblak reads; each enum value has its own case there.
    /// </summary>
    public Diktator m_diktator; // ovim se vrsi priprema za biranje oblacica ALL STARS

    [SerializeField]
    public GameObject Patos_obj;

    [SerializeField]
    public GameObject KontrolerHealth_obj;

    [SerializeField]
    public GameObject[] ModriceIOgrebotine;



    [SerializeField]
    public GameObject[] Majice;

    [SerializeField]
    public GameObject[] Oci;

    [SerializeField]
    public GameObject Led_prefab;

    public GameObject Dragger;

    public GameObject[] Ustanca;

    // ------- PRIVATE


    private GameObject led;

    /// <summary>
    /// Filled in OnEnable from Patos_obj; nothing else in this class reads it.
    /// </summary>
    public ProveriKoliziju patos;

    /// <summary>
    /// True while VratiSe runs; FixedUpdate applies righting forces only while it is set and
    /// zivilimrtav is true.
    /// </summary>
    private bool bool_vrati_se = false;

    /// <summary>
    /// Set by VratiSe when the body is tilted more than 45 degrees; the walking loops in
    /// SkokniSkokni skip their pushes while it is true.
    /// </summary>
    private bool bool_ispravi;

    /// <summary>
    /// Body parts addressed by fixed index: 0 gets head-style forces, 3 is the body that is flung
    /// and jumped, 4 and 5 are the leg pair; the array needs at least six entries.
    /// </summary>
    public Transform[] delovi;
    /// <summary>
    /// Extra rigidbodies that are only frozen and unfrozen together with delovi.
    /// </summary>
    public Transform[] noge;
    private Transform temp;
    private bool kliknuto;
    private Time vreme;

    /// <summary>
    /// Distance a dragged part may move this frame, brzina times deltaTime.
    /// </summary>
    private float korak;

    private Vector3 razlika4 = new Vector3(0, 0, 0);
    private Vector3 razlika5 = new Vector3(0, 0, 0);
    private Vector3 pozicijaklika = new Vector3(0, 0, 0);
    private Vector3 razlika = new Vector3(0, 0, 0);
    /// <summary>
    /// Mass added to the grabbed part for the length of a drag; it is subtracted on release only if
    /// the mass still exceeds this value.
    /// </summary>
    private int masazadodati = 300;
    /// <summary>
    /// Angular drag added and removed together with masazadodati.
    /// </summary>
    private int dragzadodati = 2;
    /// <summary>
    /// Offsets of two units that put a part back inside the screen bounds after release; vekMinus1
    /// is used for the upper-right corner.
    /// </summary>
    private Vector3 vekPlus1 = new Vector3(2, 2, 0);
    private Vector3 vekMinus1 = new Vector3(-2, -2, 0);
    /// <summary>
    /// Inset from the screen bounds that the drag target is clamped to, e.g. with a lower-left x of
    /// -20 the target x never goes below -15.
    /// </summary>
    private float koefZaDozvoljenKlik = 5f;
    /// <summary>
    /// Drag follow speed in world units per second.
    /// </summary>
    private float brzina = 300f;
    /// <summary>
    /// Gate that lets Update start only one ProveriIVrati at a time; the coroutine sets it back to
    /// true when it ends.
    /// </summary>
    private bool proverapolozaja = true;
    /// <summary>
    /// False after Umire and true after Ozivi; FixedUpdate skips righting forces while it is false.
    /// </summary>
    private bool zivilimrtav = true;
    /// <summary>
    /// Horizontal speed of part 0 above which Fizika pushes the body back the other way.
    /// </summary>
    private float brzina_po_x = 5f;
    /// <summary>
    /// Gate for SkokniSkokni, cleared when a run starts and set again at the end of its wait.
    /// </summary>
    private bool proverarotacije = true;

    /// <summary>
    /// Sideways forces on part 0 that FixedUpdate uses to tip the body back upright.
    /// </summary>
    private Vector3 ispravi_na_levo = new Vector3(5000, 0, 0);
    private Vector3 ispravi_na_desno = new Vector3(-5000, 0, 0);
    /// <summary>
    /// Downward force on one leg that FixedUpdate applies together with the sideways push.
    /// </summary>
    private Vector3 sila_na_dole = new Vector3(0, -3000, 0);

    // ------- PRIVATE_STATIC

    private int prethodnihelth = 400;

    /// <summary>
    /// A drop of more than this many points since prethodnihelth adds bruises in TrenutniHealth;
    /// prethodnihelth starts at 400, the value that Izleci treats as full health.
    /// </summary>
    private int granicarazlike = 40;

    // -------------------------------------------------------------------------


    // ------------------------------- META FUNKCIJE ------------------------------- 

    void OnEnable() {  // baca se event, da je nas karakter aktiviran
        // Registers the parts with the floor object and registers part 0 and this object with the
        // health object through SendMessage, then starts two repeating timers: face changes every
        // 10 seconds after 6, and the crossed-limb check every 1.5 seconds after 5.
        Patos_obj.SendMessage("PrijavljujeSe", delovi);

        patos = Patos_obj.transform.GetComponent<ProveriKoliziju>();

        KontrolerHealth_obj.SendMessage("PrijavljujeSeKarakter", delovi[0].gameObject); // bacamo event ka skripti health da mu javimo da je enable-ovan
        KontrolerHealth_obj.SendMessage("PrijavljujeSeSkripta", this.gameObject);
        InvokeRepeating("UUstaTe", 6, 10);
        InvokeRepeating("ProveriUkrsteneNoge", 5, 1.5f);
    }

    /// <summary>
    /// Called by InvokeRepeating; starts a face change only while the shared health is above zero.
    /// </summary>
    void UUstaTe() {
        if (KontrolerHealth.Health > 0) {
            StartCoroutine(UUsta());
        }
    }

    // ------------------------ KORUTINE
    IEnumerator UUsta() {
        // Random.Range with ints excludes the upper bound, so the indices come from 1 up to
        // Length-1 and variant 0 is left for the resting face; each array needs at least two
        // entries. Health is checked again after the two-second wait so a dead puppet keeps the
        // face Umire set.
        if (KontrolerHealth.Health > 0) {
            int rbustanca = Random.Range(1, Ustanca.Length);
            Ustanca[rbustanca].SetActive(true);
            
            int rboci = Random.Range(1, Oci.Length);
            Oci[rboci].SetActive(true);


            for (int i = 0; i < Ustanca.Length; i++) {
                if (i != rbustanca) {
                    Ustanca[i].SetActive(false);
                }
            }
            for (int i = 0; i < Oci.Length; i++) {
                if (i != rboci) {
                    Oci[i].SetActive(false);
                }
            }
            yield return new WaitForSeconds(2);
            if (KontrolerHealth.Health > 0) {
                Ustanca[0].SetActive(true);
                Ustanca[rbustanca].SetActive(false);
                Oci[0].SetActive(true);
                Oci[rboci].SetActive(false);
            }
        }
        yield return null;
    }

    void Start() {

    }


    /// <summary>
    /// Handles mouse dragging only while Dragger is inactive. A press that hits one of the parts
    /// records it in temp, along with the offset from the click to that part in razlika5, adds mass
    /// and drag, and stops Fizika. While the button is held, razlika keeps the last frame's mouse
    /// movement and the part moves toward the clamped cursor minus razlika5. Release removes the
    /// added weight, restores physics and throws part 3.
    /// </summary>
    void Update() {
        if (!Dragger.activeInHierarchy) {
            if (Input.GetMouseButtonDown(0)) {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit pogodjeno_polje;

                if (Physics.Raycast(ray, out pogodjeno_polje)) {
                    for (int i = 0; i < delovi.Length; i++) {
                        if (pogodjeno_polje.transform == delovi[i].transform) {
                            pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            kliknuto = true;
                            temp = delovi[i];
                            razlika4 = pozicijaklika - delovi[3].transform.position;
                            razlika5 = pozicijaklika - temp.transform.position;
                            razlika4.z = 0; razlika5.z = 0;
                            // Extra mass and angular drag make the grabbed part harder for the
                            // others to pull around while it is moved directly.
                            temp.rigidbody.mass = temp.rigidbody.mass + masazadodati;
                            temp.rigidbody.angularDrag = temp.rigidbody.angularDrag + dragzadodati;
                            // Stops a pending Fizika so gravity is not switched back on mid-drag;
                            // it can be stopped by name because it is always started by name.
                            StopCoroutine("Fizika");

                        }
                    }
                }
            }

            if (Input.GetMouseButtonUp(0)) {
                if (kliknuto) {
                    if (temp.rigidbody.mass > masazadodati) {
                        temp.rigidbody.mass = temp.rigidbody.mass - masazadodati;
                        temp.rigidbody.angularDrag = temp.rigidbody.angularDrag - dragzadodati;
                    }

                    kliknuto = false;

                    StartCoroutine("Fizika");
                    // Throws the body with the last frame's mouse movement scaled by 130 as an
                    // instant velocity change, e.g. a 0.1 unit move in x gives 13 units per
                    // second.
                    delovi[3].rigidbody.AddForce(razlika * 130 / 1f, ForceMode.VelocityChange);

                    // A part outside the bounds on any side is snapped near a whole corner: any
                    // low x or y sends it to lower-left plus (2,2), otherwise to upper-right minus
                    // (2,2).
                    for (int i = 0; i < delovi.Length; i++) {
                        if ((delovi[i].transform.position.x < Podesavanja.donjeLevoCose.x || delovi[i].transform.position.y < Podesavanja.donjeLevoCose.y) ||
                        (delovi[i].transform.position.x > Podesavanja.gornjeDesnoCose.x || delovi[i].transform.position.y > Podesavanja.gornjeDesnoCose.y)) {
                            if (delovi[i].transform.position.x < Podesavanja.donjeLevoCose.x || delovi[i].transform.position.y < Podesavanja.donjeLevoCose.y) {
                                delovi[i].transform.position = Podesavanja.donjeLevoCose + vekPlus1;
                            }
                            else {
                                delovi[i].transform.position = Podesavanja.gornjeDesnoCose + vekMinus1;
                            }
                        }
                    }
                    StartCoroutine(ProveriIVrati());
                    pozicijaklika = new Vector3(0, 0, 0);
                }
            }
            else {

                if (kliknuto) {
                    // Measures the per-frame movement before pozicijaklika is overwritten, so
                    // razlika holds only this frame's delta for the release throw.
                    razlika = Camera.main.ScreenToWorldPoint(Input.mousePosition) - pozicijaklika;
                    razlika.z = 0;
                    pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    pozicijaklika.z = 0;

                    if (pozicijaklika.x < Podesavanja.donjeLevoCose.x + koefZaDozvoljenKlik) {
                        pozicijaklika.x = Podesavanja.donjeLevoCose.x + koefZaDozvoljenKlik;
                    }
                    if (pozicijaklika.x > Podesavanja.gornjeDesnoCose.x - koefZaDozvoljenKlik) {
                        pozicijaklika.x = Podesavanja.gornjeDesnoCose.x - koefZaDozvoljenKlik;
                    }
                    if (pozicijaklika.y < Podesavanja.donjeLevoCose.y + koefZaDozvoljenKlik) {
                        pozicijaklika.y = Podesavanja.donjeLevoCose.y + koefZaDozvoljenKlik;
                    }
                    if (pozicijaklika.y > Podesavanja.gornjeDesnoCose.y - koefZaDozvoljenKlik) {
                        pozicijaklika.y = Podesavanja.gornjeDesnoCose.y - koefZaDozvoljenKlik;
                    }
                    korak = brzina * Time.deltaTime;
                    // MoveTowards caps the step at korak, so a fast cursor is followed at 300
                    // units per second instead of teleporting the part.
                    temp.transform.position = Vector3.MoveTowards(temp.transform.position, pozicijaklika - razlika5, korak);
                }
            }
        }

        // Starts the idle hop or walk only when no part is being dragged, and at most one run at a
        // time.
        if (!kliknuto && proverarotacije) {
            proverarotacije = false;
            StartCoroutine(SkokniSkokni());
        }

        if (proverapolozaja) {
            proverapolozaja = false;
            StartCoroutine(ProveriIVrati());
        }

    }

    // ------------------------ KORUTINE

    IEnumerator Fizika() {
        // The 0.1 second delay lets the release throw act before gravity and the leg constant
        // forces turn back on. Afterwards part 0's horizontal speed is checked: above 5 units per
        // second either way, the body gets a 1000-unit push the opposite way.
        yield return new WaitForSeconds(0.1f);

        delovi[3].rigidbody.useGravity = true;

        delovi[4].rigidbody.useGravity = true;
        delovi[5].rigidbody.useGravity = true;
        delovi[1].rigidbody.useGravity = true;
        delovi[2].rigidbody.useGravity = true;

        delovi[4].constantForce.enabled = true;
        delovi[5].constantForce.enabled = true;

        if (delovi[0].rigidbody.velocity.x > brzina_po_x) {
            delovi[3].rigidbody.AddForce(-1000, 0, 0);
        }
        else if (delovi[0].rigidbody.velocity.x < -brzina_po_x) {
            delovi[3].rigidbody.AddForce(1000, 0, 0);
        }
    }

    /// <summary>
    /// After a quarter second, clamps each part axis by axis to two units inside the bounds, then
    /// reopens the gate so Update starts the next check, giving roughly four checks per second.
    /// </summary>
    IEnumerator ProveriIVrati() {
        yield return new WaitForSeconds(0.25f);
        for (int i = 0; i < delovi.Length; i++) {
            if (delovi[i].transform.position.x < Podesavanja.donjeLevoCose.x) {
                delovi[i].transform.position = new Vector3(Podesavanja.donjeLevoCose.x + 2, delovi[i].transform.position.y, delovi[i].transform.position.z);
            }
            if (delovi[i].transform.position.y < Podesavanja.donjeLevoCose.y) {
                delovi[i].transform.position = new Vector3(delovi[i].transform.position.x, Podesavanja.donjeLevoCose.y + 2, delovi[i].transform.position.z);
            }
            if (delovi[i].transform.position.x > Podesavanja.gornjeDesnoCose.x) {
                delovi[i].transform.position = new Vector3(Podesavanja.gornjeDesnoCose.x - 2, delovi[i].transform.position.y, delovi[i].transform.position.z);
            }
            if (delovi[i].transform.position.y > Podesavanja.gornjeDesnoCose.y) {
                delovi[i].transform.position = new Vector3(delovi[i].transform.position.x, Podesavanja.gornjeDesnoCose.y - 2, delovi[i].transform.position.z);
            }
        }

        proverapolozaja = true;
    }

    /// <summary>
    /// Chooses a random move from 0 to 7 and folds 1 and 6 into 4 and 3 and 7 into 5. That leaves a
    /// 3 in 8 chance each of a left or right jump, and a 1 in 8 chance each of walking right (0) or
    /// left (2). Moves happen only while alive, nearly still (body speed under 3) and below y 10.
    /// The run always ends with a five-second wait before proverarotacije is set again.
    /// </summary>
    IEnumerator SkokniSkokni() {

        int temp = Random.Range(0, 8);

        if (temp == 1 || temp == 6) {
            temp = 4;
        }
        else if (temp == 3 || temp == 7) {
            temp = 5;
        }

        if (KontrolerHealth.Health > 0) {
            if (delovi[3].rigidbody.velocity.magnitude < 3)
                if (delovi[3].transform.position.y < 10) {
                    // Base sideways force for a walk; move 2 negates it so the pattern mirrors to
                    // the left.
                    float sila_po_x = Random.Range(3500, 5500);

                    if (temp > 3) {
                        Skokni(temp);
                    }
                    else if (temp == 0) {
                        // Seven steps alternating leg 5 and then part 0 with leg 4, 0.35 and 0.15
                        // seconds apart, with an extra half second after the fifth step; any step
                        // is skipped while bool_ispravi is set.
                        for (int i = 0; i < 7; i++) {
                            if (!bool_ispravi) {
                                delovi[5].rigidbody.AddForce(new Vector3(sila_po_x + 4000, 2000, 0), ForceMode.Force);
                                yield return new WaitForSeconds(.35f);
                                delovi[0].rigidbody.AddForce(new Vector3(sila_po_x - 5000, 0, 0), ForceMode.Force);
                                delovi[4].rigidbody.AddForce(new Vector3(sila_po_x, 2000, 0), ForceMode.Force);
                                yield return new WaitForSeconds(.15f);
                                if (i == 4) {
                                    yield return new WaitForSeconds(.5f);
                                }
                            }
                        }
                    }
                    else if (temp == 1 || temp == 6) {
                    }
                    else if (temp == 2) {
                        sila_po_x = -sila_po_x;

                        for (int i = 0; i < 7; i++) {
                            if (!bool_ispravi) {
                                delovi[4].rigidbody.AddForce(new Vector3(sila_po_x - 4000, 2000, 0), ForceMode.Force);
                                yield return new WaitForSeconds(.35f);
                                delovi[0].rigidbody.AddForce(new Vector3(sila_po_x + 5000, 0, 0), ForceMode.Force); //uopste nema potrebe da se prednji deo pomera (ako menjas napravi proveri da ne izletis iz screena)
                                delovi[5].rigidbody.AddForce(new Vector3(sila_po_x, 2000, 0), ForceMode.Force);
                                yield return new WaitForSeconds(.15f);
                                if (i == 4) {
                                    yield return new WaitForSeconds(.5f);
                                }
                            }
                        }
                    }
                    else if (temp == 3) {

                    }
                }
        }




        float vreme = 0;
        switch (temp) {
            case 0:
                vreme = 5f;
                break;
            case 1:
                vreme = 5f;
                break;
            case 2:
                vreme = 5f;
                break;
            case 3:
                vreme = 5f;
                break;
            case 4:
                vreme = 5f;
                break;
            case 5:
                vreme = 5f;
                break;
            case 6:
                vreme = 5f;
                break;
            case 7:
                vreme = 5f;
                break;
            default:
                vreme = 5f;
                break;
        }


        yield return new WaitForSeconds(vreme);
        proverarotacije = true;
    }

    /// <summary>
    /// Impulse jump on the body: x is an int from 300 to 499 and y is eight times that, e.g. 400
    /// gives (400, 3200), or (-400, 3200) when pom is 4.
    /// </summary>
    void Skokni(int pom) {
        float sila_po_x;
        sila_po_x = Random.Range(300, 500); //dodaje se ili oduzima
        float sila_po_y = sila_po_x * 8;
        if (pom == 4) {
            sila_po_x = -sila_po_x;
        }
        delovi[3].rigidbody.AddForce(new Vector3(sila_po_x, sila_po_y, 0), ForceMode.Impulse);
    }

    /// <summary>
    /// Runs every 1.5 seconds and does nothing while dragging. It swaps the world positions of legs
    /// 4 and 5 when 4 sits to the right of 5. It also swaps part 0 with part 1 or part 2 when that
    /// part is on the wrong side of part 0 and no more than 1.5 units lower.
    /// </summary>
    void ProveriUkrsteneNoge()  // proverava da li nam se noge ukrstaju i promenjuje najvisu nogu da se NE UKRSTAJU :)
    {
        // desno / predji IMG_leva_kolena


        test_obj_za_proveru_ukrstenih_nogu_L.transform.position = delovi[4].transform.position;
        test_obj_za_proveru_ukrstenih_nogu_D.transform.position = delovi[5].transform.position;

        if (!kliknuto) {
            if (test_obj_za_proveru_ukrstenih_nogu_L.localPosition.x > test_obj_za_proveru_ukrstenih_nogu_D.localPosition.x) {
                Vector3 temp2 = delovi[4].transform.position;
                delovi[4].transform.position = delovi[5].transform.position;
                delovi[5].transform.position = temp2;
            }
        }


        test_obj_za_proveru_ukrstenih_nogu_L.transform.position = delovi[1].transform.position;
        test_obj_za_proveru_ukrstenih_nogu_D.transform.position = delovi[0].transform.position;
        // desno / predji IMG_leva_lakta

        if (!kliknuto) {
            if (test_obj_za_proveru_ukrstenih_nogu_L.localPosition.x < test_obj_za_proveru_ukrstenih_nogu_D.localPosition.x) {
                if (test_obj_za_proveru_ukrstenih_nogu_D.localPosition.y - test_obj_za_proveru_ukrstenih_nogu_L.localPosition.y < 1.5f) {
                    Vector3 temp2 = delovi[0].transform.position;
                    delovi[0].transform.position = delovi[1].transform.position;
                    delovi[1].transform.position = temp2;
                }
            }
        }

        // Only the L helper moves here; D keeps the position it was given for the previous check,
        // which was part 0 before any swap.
        test_obj_za_proveru_ukrstenih_nogu_L.transform.position = delovi[2].transform.position;
        // levo / predji IMG_leva_cipele

        if (!kliknuto) {
            if (test_obj_za_proveru_ukrstenih_nogu_L.localPosition.x > test_obj_za_proveru_ukrstenih_nogu_D.localPosition.x) {
                if (test_obj_za_proveru_ukrstenih_nogu_D.localPosition.y - test_obj_za_proveru_ukrstenih_nogu_L.localPosition.y < 1.5f) {
                    Vector3 temp2 = delovi[0].transform.position;
                    delovi[0].transform.position = delovi[2].transform.position;
                    delovi[2].transform.position = temp2;
                }
            }
        }
    }

    IEnumerator Iskljuci_kol_na_cipele() {

        yield return null;
    }

    // ---------- VRACANJE U ISPRAVAN POLOZAJ

    IEnumerator VratiSe() {
        // Opens a window of about 0.7 seconds in which FixedUpdate pushes the body upright. After
        // 0.4 seconds it checks the body tilt, and a z angle between 45 and 315 degrees sets
        // bool_ispravi to pause the walking pushes. Both flags are cleared at the end.
        bool_vrati_se = true;

        yield return new WaitForSeconds(0.4f);

        if ((delovi[3].rotation.eulerAngles.z > 45f && delovi[3].rotation.eulerAngles.z < 315f) || (delovi[3].rotation.eulerAngles.z < -45f)) {
            bool_ispravi = true;
        }

        yield return new WaitForSeconds(0.3f);



        bool_ispravi = false;
        bool_vrati_se = false;

    }

    /// <summary>
    /// Forces run here because they are applied every physics step. A lean between 45 and 180
    /// degrees pushes leg 5 down and part 0 toward positive x; a lean between 180 and 315 degrees
    /// pushes leg 4 down and part 0 toward negative x.
    /// </summary>
    void FixedUpdate() {
        if (bool_vrati_se && zivilimrtav) {

            if (delovi[3].rotation.eulerAngles.z > 45f && delovi[3].rotation.eulerAngles.z < 180f) {
                delovi[5].rigidbody.AddForce(sila_na_dole);
                delovi[0].rigidbody.AddForce(ispravi_na_levo);
            }
            else if (delovi[3].rotation.eulerAngles.z < 315f && delovi[3].rotation.eulerAngles.z > 180f) {
                delovi[4].rigidbody.AddForce(sila_na_dole);
                delovi[0].rigidbody.AddForce(ispravi_na_desno);
            }
        }
    }

    // ---------- HEALTH

    public void TrenutniHealth(int koliko) {
        // Restarts the righting window on every health report, stopping a running one first so the
        // flags begin clear.
        if (bool_vrati_se) {
            bool_vrati_se = false;
            bool_ispravi = false;
            StopCoroutine("VratiSe");
        }
        StartCoroutine("VratiSe");





        if (koliko < 150) {
            AktivirajMajicu(1);
        }

        // Bruises appear only when health fell more than 40 since the last recorded value. The
        // count is random, from a tenth of the array minus 2 up to plus 2, e.g. 40 bruises give 2
        // to 6; a range below zero adds none. Only hidden bruises are chosen, shuffled, so visible
        // ones are not picked twice. A rise in health resets the reference to 400.
        if (prethodnihelth - koliko > granicarazlike) {
            prethodnihelth = koliko;
            int broj_najblizih = 0;
            for (int i = 0; i < ModriceIOgrebotine.Length; i++) {
                if (!ModriceIOgrebotine[i].activeInHierarchy) {
                    broj_najblizih++;
                }
            }

            int[] indeksi = new int[broj_najblizih];
            int j = 0;
            for (int i = 0; i < ModriceIOgrebotine.Length; i++) {
                if (!ModriceIOgrebotine[i].activeInHierarchy) {
                    indeksi[j] = i;
                    j++;
                }
            }

            int limit = (int)(ModriceIOgrebotine.Length / 10);
            reshuffle(indeksi);
            for (int i = 0, rr = Random.Range(limit - 2, limit + 3); i < rr && i < indeksi.Length; i++) {
                ModriceIOgrebotine[indeksi[i]].SetActive(true);
            }
        }
        else if (prethodnihelth - koliko < 0) {
            prethodnihelth = 400;
        }
    }


    /// <summary>
    /// Switches to eye variant 3 for the dead state.
    /// </summary>
    public void SklopiOci() {
        StopCoroutine(UUsta());
        AktivirajOci(3);

    }
    public void OtvoriOci() {
        AktivirajOci(0);
    }
    /// <summary>
    /// Shows one entry and hides all the others, so exactly one eye variant stays visible; the
    /// index must be within the array.
    /// </summary>
    private void AktivirajOci(int rbociju) {
        Oci[rbociju].SetActive(true);
        for (int i = 0; i < Oci.Length; i++) {
            if (i != rbociju) {
                Oci[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same one-visible rule for shirts: 0 is the default set on revival, and 1 is shown when
    /// health drops below 150.
    /// </summary>
    private void AktivirajMajicu(int rbmajice) {
        Majice[rbmajice].SetActive(true);
        for (int i = 0; i < Majice.Length; i++) {
            if (i != rbmajice) {
                Majice[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Asks every part, by message, to reset its own look.
    /// </summary>
    void SkloniNakaceneStvari() {
        for (int i = 0; i < delovi.Length; i++) {
            delovi[i].gameObject.SendMessage("ResetujIzgled");
        }
    }

    void SkloniModriceIOgrebotine() {
        for (int i = 0; i < ModriceIOgrebotine.Length; i++) {
            ModriceIOgrebotine[i].SetActive(false);
        }
    }

    void AktivirajModriceIOgrebotine() {
        for (int i = 0; i < ModriceIOgrebotine.Length; i++) {
            ModriceIOgrebotine[i].SetActive(true);
        }
    }

    /// <summary>
    /// Stops the righting forces, hands constant force from the body to part 0 as a pull of 1500
    /// straight down, and frees the legs. Every non-leg part gets five times its mass. The legs are
    /// kicked backward and part 0 forward along part 0's current velocity; a zero velocity
    /// normalizes to zero, so no kick is given.
    /// </summary>
    public void Umire() {
        zivilimrtav = false;
        delovi[0].rigidbody.constantForce.enabled = true;
        delovi[3].rigidbody.constantForce.enabled = false;
        delovi[0].rigidbody.constantForce.force = new Vector3(0, -1500, 0);
        delovi[3].constantForce.enabled = true;
        delovi[4].constantForce.enabled = false;
        delovi[5].constantForce.enabled = false;

        for (int i = 0; i < delovi.Length; i++) {
            if (i != 4 && i != 5) {
                delovi[i].rigidbody.mass = delovi[i].rigidbody.mass * 5;
            }
        }

        delovi[4].rigidbody.AddForce(-700 * delovi[0].rigidbody.velocity.normalized, ForceMode.Impulse);
        delovi[5].rigidbody.AddForce(-700 * delovi[0].rigidbody.velocity.normalized, ForceMode.Impulse);
        delovi[0].rigidbody.AddForce(2500 * delovi[0].rigidbody.velocity.normalized, ForceMode.Impulse);

        SklopiOci();
        AktivirajModriceIOgrebotine();
    }

    /// <summary>
    /// Reverses Umire: part 0's constant force becomes an upward 500, the leg forces return, and
    /// non-leg masses are divided by 5 to undo the earlier multiplication. The look is reset to
    /// eyes 0, shirt 0, no bruises and base colors, and the body jumps toward x = 0; at exactly 0
    /// it does not jump.
    /// </summary>
    public void Ozivi() {
        zivilimrtav = true;
        delovi[0].rigidbody.constantForce.force = new Vector3(0, 500, 0);
        delovi[3].constantForce.enabled = false;
        delovi[4].constantForce.enabled = true;
        delovi[5].constantForce.enabled = true;

        OtvoriOci();
        SkloniModriceIOgrebotine();
        SkloniNakaceneStvari();
        Resetuj_Boju();

        AktivirajMajicu(0);

        for (int i = 0; i < delovi.Length; i++) {
            if (i != 4 && i != 5) {
                delovi[i].rigidbody.mass = delovi[i].rigidbody.mass / 5;
            }
        }

        if (delovi[3].transform.position.x > 0) {
            Skokni(4);
        }
        else if (delovi[3].transform.position.x < 0) {
            Skokni(5);
        }

        Aktiviraj_Efekat_Ozivljavanja();
    }

    /// <summary>
    /// Restarts the ten-second thaw timer, so repeated freezes extend the freeze. Any previous ice
    /// object is replaced by a new one attached under part 0's first child. Colliders are turned
    /// off and every rigidbody made kinematic so the frozen pose holds.
    /// </summary>
    public void ZalediSe() {
        StopCoroutine("Odledjivanje");
        StartCoroutine("Odledjivanje");

        if (led != null) {
            Destroy(led);
            led = Instantiate(Led_prefab) as GameObject;
        }
        else {
            led = Instantiate(Led_prefab) as GameObject;
        }
        led.transform.parent = delovi[0].transform.GetChild(0);

        led.transform.localPosition = new Vector3(0, -4.57f, -1.05f);
        led.transform.localRotation = new Quaternion(0, 0, 0, 0);
        led.transform.localScale = new Vector3(8, 8, 8);

        led.SetActive(true);

        for (int i = 0; i < delovi.Length; i++) {
            delovi[i].collider.enabled = false;
            delovi[i].rigidbody.isKinematic = true;
        }
        for (int i = 0; i < noge.Length; i++) {
            noge[i].rigidbody.isKinematic = true;
        }

    }

    /// <summary>
    /// Started and stopped by name so ZalediSe can cancel a pending thaw.
    /// </summary>
    IEnumerator Odledjivanje() {
        yield return new WaitForSeconds(10);

        OdlediSe();
    }

    /// <summary>
    /// Turns colliders and physics back on for the same parts ZalediSe froze.
    /// </summary>
    private void OdlediSe() {
        for (int i = 0; i < delovi.Length; i++) {
            delovi[i].collider.enabled = true;
            delovi[i].rigidbody.isKinematic = false;
        }
        for (int i = 0; i < noge.Length; i++) {
            noge[i].rigidbody.isKinematic = false;
        }
    }

    // ---------------------- OBLACICI KOJI GOVORE

    public GameObject[] niz_oblaka;
    /// <summary>
    /// Hides every speech bubble.
    /// </summary>
    public void Deaktiviraj_Oblake() {
        for (int i = 0; i < niz_oblaka.Length; i++) {
            niz_oblaka[i].SetActive(false);
        }
    }
    /// <summary>
    /// Picks a random bubble and writes into its second child the text at the same index from the
    /// current character's list, so each list needs at least as many entries as there are bubbles.
    /// The mesh is refreshed before the bubble is shown so the new text is displayed.
    /// </summary>
    public void Aktiviraj_Oblak(int rb_oruzja) {
        int rb = Random.Range(0, niz_oblaka.Length);

        switch (m_diktator) {
            case Diktator.Hitler:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Hitler[rb];
                break;
            case Diktator.Al_Capone:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Al_Capone[rb];
                break;
            case Diktator.Bin_Laden:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Bin_Laden[rb];
                break;
            case Diktator.Chairman_Mao:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Chairman_Mao[rb];
                break;
            case Diktator.Gadafi:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Gadafi[rb];
                break;
            case Diktator.Idi_Amin:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Idi_Amin[rb];
                break;
            case Diktator.King_Herod:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_King_Herod[rb];
                break;
            case Diktator.Pol_Pot:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Pol_Pot[rb];
                break;
            case Diktator.Sadam_Husein:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Sadam_Husein[rb];
                break;
            case Diktator.Stalin:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Stalin[rb];
                break;
            case Diktator.Vlad_Tepesh:
                niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().Text = Spisak_Tekstova.tekstovi_oblacic_Vlad_Tepesh[rb];
                break;
        }

        niz_oblaka[rb].transform.GetChild(1).GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
        niz_oblaka[rb].SetActive(true);

    }

    // ---------------------- OPRLJOTINE

    public GameObject oprljotina;


    // ---------- PROMENA BOJE
    public SpriteRenderer[] elementi;

    /// <summary>
    /// Start color that Resetuj_Boju and Izleci return the tinted sprites to.
    /// </summary>
    public Color pocetna_boja;

    /// <summary>
    /// Red target for Zacrveni; korak_crvenjenja is the lerp factor toward it.
    /// </summary>
    public Color krajnja_boja_crvenilo;
    private float korak_crvenjenja = 0;

    public Color krajnja_boja_plavo;
    private float korak_plavljenja = 0;

    /// <summary>
    /// Lerp factor of the burn sprite toward its end color, advanced by Oprli_param and lowered by
    /// Izleci.
    /// </summary>
    private float korak_prljenja = 0;

    public Color pocetna_boja_sprajt_oprljotine;
    public Color krajnja_boja_sprajt_oprljotine;

    public void Aktiviraj_Oprljotine() {
        oprljotina.SetActive(true);
    }

    public void Deaktiviraj_Optljotinu() {
        oprljotina.SetActive(false);
    }

    private float lerp = .009f;
    private float lerp_2 = .03f;
    /// <summary>
    /// Each call sets every element's color from the current factor and then raises the factor once
    /// per element, so one call moves it up by the element count times the step. The step is 0.009,
    /// 0.03 or 0.02 for levels 1 to 3; other levels do not advance it. Color.Lerp clamps at 1, so
    /// once the factor reaches 1 colors match the red target exactly and each call also darkens the
    /// burn sprite.
    /// </summary>
    public void Zacrveni(int nivo) {
        for (int i = 0; i < elementi.Length; i++) {
            elementi[i].color = Color.Lerp(pocetna_boja, krajnja_boja_crvenilo, korak_crvenjenja);
            if (korak_crvenjenja < 1) {
                if (nivo == 1) {
                    korak_crvenjenja += lerp;
                }
                else if (nivo == 2) {
                    korak_crvenjenja += lerp_2;
                }
                else if (nivo == 3) {
                    korak_crvenjenja += 0.02f;
                }

            }
            if (elementi[i].color == krajnja_boja_crvenilo) {
                Oprli_param(1);
            }
        }
    }
    /// <summary>
    /// Puts all sprites and the burn sprite back to their start colors and zeroes all three
    /// factors, so the next tinting starts from nothing.
    /// </summary>
    public void Resetuj_Boju() {
        for (int i = 0; i < elementi.Length; i++) {
            elementi[i].color = pocetna_boja;
        }
        SpriteRenderer sp1 = oprljotina.GetComponent<SpriteRenderer>();
        sp1.color = pocetna_boja_sprajt_oprljotine;
        korak_crvenjenja = 0;
        korak_plavljenja = 0;
        korak_prljenja = 0;

    }
    /// <summary>
    /// Works like Zacrveni toward blue, always stepping by 0.03 per element.
    /// </summary>
    public void Poplavi() {
        for (int i = 0; i < elementi.Length; i++) {
            elementi[i].color = Color.Lerp(pocetna_boja, krajnja_boja_plavo, korak_plavljenja);
            if (korak_plavljenja < 1) {
                korak_plavljenja += lerp_2;
            }
        }

    }

    /// <summary>
    /// Applies the current factor first and only then advances it by 0.009, 0.03 or 0.1 for levels
    /// 1 to 3, so a change appears on the next call; at level 3, ten calls reach the full color.
    /// </summary>
    public void Oprli_param(int nivo) {
        SpriteRenderer sp1 = oprljotina.GetComponent<SpriteRenderer>();
        sp1.color = Color.Lerp(pocetna_boja_sprajt_oprljotine, krajnja_boja_sprajt_oprljotine, korak_prljenja);
        if (korak_prljenja < 1) {

            if (nivo == 1) {
                korak_prljenja += lerp;
            }
            else if (nivo == 2) {
                korak_prljenja += lerp_2;
            }
            else if (nivo == 3) {
                korak_prljenja += 0.1f;
            }
        }
    }

    /// <summary>
    /// Parameterless entry to a level-3 burn step, e.g. for SendMessage.
    /// </summary>
    public void Oprli_() {
        Oprli_param(3);
    }

    private void Aktiviraj_Efekat_Ozivljavanja() {
        KontrolerHealth_obj.SendMessage("Aktiviraj_Efekat_ozivljavanja");
    }


    /// <summary>
    /// Below full health (400), about one bruise is removed per percentage point by which health
    /// exceeds the bruise-free share. Example: 240 health is 60 percent, and 16 of 40 bruises
    /// showing leaves 60 percent clear, so the gap is 0, raised to 1, and one random bruise hides.
    /// A gap of -5 or less removes none. At exactly 400 everything is reset at once.
    /// </summary>
    public void Izleci(int trenutni_health) {
		if (trenutni_health != 400) {


            float koje_je_health_procenat = ((float)trenutni_health / 400); // 130/400 = 32 procenata
            float koje_je_health_u_broju = koje_je_health_procenat * 100; // 32

            int broj_modrica = 0;
            for (int i = 0; i < ModriceIOgrebotine.Length; i++) {
                if (ModriceIOgrebotine[i].activeInHierarchy) {
                    broj_modrica++;
                }
            }

            int[] indeksi = new int[broj_modrica];
            int j = 0;
            for (int i = 0; i < ModriceIOgrebotine.Length; i++) {
                if (ModriceIOgrebotine[i].activeInHierarchy) {
                    indeksi[j] = i;
                    j++;
                }
            }

            float koje_je_health_u_broju_modrica = (100 - (((float)broj_modrica / (float)ModriceIOgrebotine.Length) * 100)); // 37.5%
            float sliku_suma_iscitavanja = (koje_je_health_u_broju - koje_je_health_u_broju_modrica); // 32% - 37.5% = -5.5%

            reshuffle(indeksi);

            if (sliku_suma_iscitavanja < 1 && sliku_suma_iscitavanja > -5) {
                sliku_suma_iscitavanja = 1;
            }

            if (indeksi.Length > (int) sliku_suma_iscitavanja) {
                for (int i = 0; i < (int) sliku_suma_iscitavanja; i++) {
                    ModriceIOgrebotine[indeksi[i]].SetActive(false);
                }
            }
            else {
                for (int i = 0; i < indeksi.Length; i++) {
                    ModriceIOgrebotine[indeksi[i]].SetActive(false);
                }
            }


            // Healing speed grows with the rise since prethodnihelth, e.g. 250 to 300 gives 4 * 50
            // / 400 = 0.5; a negative value falls back to a small fixed 0.05. This method never
            // updates prethodnihelth.
            float korak = (1 * 4) * (trenutni_health - prethodnihelth) / 400f; // isto je 130-400 ali npr za 380-400 vidi se ogromna razlil 

            float korak_temp = 0;

            if (korak < 0) {
                korak_temp = 0.05f;
            }
            else {
                korak_temp = korak;
            }

            // Pulls each sprite toward its start color by korak_temp and lowers both tint factors
            // by the same amount once per element, so later Zacrveni or Poplavi calls resume from
            // the reduced value.
            if (elementi[0].color != pocetna_boja) {
                for (int i = 0; i < elementi.Length; i++) {
                    elementi[i].color = Color.Lerp(elementi[i].color, pocetna_boja, korak_temp);
                    if (korak_plavljenja > 0) {
                        korak_plavljenja -= korak_temp;
                    }
                    else {
                        korak_plavljenja = 0;
                    }
                    if (korak_crvenjenja > 0) {
                        korak_crvenjenja -= korak_temp;
                    }
                    else {
                        korak_crvenjenja = 0;
                    }
                }
            }

            // The burn sprite is eased back the same way, and its factor is lowered once per call.
            SpriteRenderer sp1 = oprljotina.GetComponent<SpriteRenderer>();
            if (sp1.color != pocetna_boja_sprajt_oprljotine) {
                sp1.color = Color.Lerp(sp1.color, pocetna_boja_sprajt_oprljotine, korak_temp);
                if (korak_prljenja > 0) {
                    korak_prljenja -= korak_temp;
                }
                else {
                    korak_prljenja = 0;
                }
            }

            if (trenutni_health > 150) {
                AktivirajMajicu(0);
            }
        }
		else{
            SkloniModriceIOgrebotine();
            Resetuj_Boju();
            AktivirajMajicu(0);
		}
    }


    /// <summary>
    /// Fisher–Yates shuffle in place: each slot swaps with a random slot at or after it, since the
    /// int upper bound is exclusive; an empty array is left as it is.
    /// </summary>
    private void reshuffle(int[] niz) {
        for (int i = 0; i < niz.Length; i++) {
            int temp = niz[i];
            int randomIndex = Random.Range(i, niz.Length);
            niz[i] = niz[randomIndex];
            niz[randomIndex] = temp;
        }
    }
}
