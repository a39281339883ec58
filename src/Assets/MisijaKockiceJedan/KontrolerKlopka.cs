/*
 * Controls a two-jaw trap. OnEnable resets the trap's collider and physics, the jaw rotations and
 * colliders, and opens the trap after one second. When a "lutka" object touches the trap it jumps
 * upward, turns the jaw colliders on and plays the closing animations; a jaw that catches the
 * target calls Ugriz, which parents the trap to the target, sends Damage once and optionally shows
 * blood particles and plays a sound. Ten seconds later CekajIVrati returns it under tatko, moves
 * it away and disables it.
 */
using UnityEngine;
using System.Collections;

public class KontrolerKlopka : MonoBehaviour
{
    private Vector3 impulsZaSkok = new Vector3(0, 500, 0);
    private Quaternion nultarotacija = new Quaternion(0, 0, 0, 0);
    private float rotacijaLevog_z = 290f;
    private float rotacijaDesnog_z = 70f;

    public Transform tatko;
    
    private bool ugriz = false;
    public bool klocasamojednom = false;

    public GameObject KontrolerHealth;
    public int r_b_oruzja;

    public bool bool_partikli_na_ugriz = false;
    public PoolBoy Partikli_Ugriz;

    public bool zvuk_ugriza;
    public GameObject Kontroler_zvuka;

    void OnEnable()
    {

        GetComponent<Collider>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;
        transform.GetChild(0).rotation = nultarotacija;
        transform.GetChild(1).rotation = nultarotacija;
        // Child 0 is turned by rotacijaDesnog_z (70°) and child 1 by rotacijaLevog_z (290°, i.e.
        // −70°), spreading the jaws symmetrically.
        transform.GetChild(0).Rotate(0, 0, rotacijaDesnog_z);
        transform.GetChild(1).Rotate(0, 0, rotacijaLevog_z);
        StartCoroutine("OtvoriKljuse");
        // Closing clips run at ten times speed so the jaws shut almost at once after contact.
        transform.GetChild(0).animation["KlopkaKloc"].speed = 10f;
        transform.GetChild(1).animation["KlopkaKloc1"].speed = 10f;
        // Jaw colliders stay off until contact so the jaws cannot bite before the trap is
        // triggered.
        transform.GetChild(0).GetChild(0).GetComponent<Collider>().enabled = false;
        transform.GetChild(1).GetChild(0).GetComponent<Collider>().enabled = false;
        ugriz = false;
    }

    IEnumerator OtvoriKljuse()
    {
        animation["KlopkaOtvori"].speed = 3;
        yield return new WaitForSeconds(1f);
        animation.Play("KlopkaOtvori");
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnCollisionEnter(Collision o)
    {
        if (o.gameObject.CompareTag("lutka"))
        {
            // A target below the trap flips it 180° around z so the jaws face the target.
            if (o.transform.position.y < transform.position.y)
            {
                transform.Rotate(0, 0, 180);
            }
            // With klocasamojednom set, the trap's own collider goes off after the first contact
            // so it cannot jump again.
            if (klocasamojednom)
            {
                GetComponent<Collider>().enabled = false;
            }
            GetComponent<Rigidbody>().AddForce(impulsZaSkok, ForceMode.Impulse);
            transform.GetChild(0).GetChild(0).GetComponent<Collider>().enabled = true;
            transform.GetChild(1).GetChild(0).GetComponent<Collider>().enabled = true;
            animation.Stop();
            // Stopping the coroutine keeps a pending open animation from playing after the jaws
            // have closed.
            StopCoroutine("OtvoriKljuse");
            transform.GetChild(0).animation.Play("KlopkaKloc");
            transform.GetChild(1).animation.Play("KlopkaKloc1");
        }
    }

    public void Ugriz(Transform buduciroditelj)
    {
        // Both jaws can report the same catch; this flag lets only the first call apply damage and
        // reparenting.
        if (!ugriz)
        {
            ugriz = true;
            GetComponent<Collider>().enabled = false;
            // Kinematic and reparented, the trap moves with the caught target instead of being
            // simulated on its own.
            GetComponent<Rigidbody>().isKinematic = true;
            gameObject.transform.parent = buduciroditelj;
            KontrolerHealth.SendMessage("Damage", r_b_oruzja);
            if (bool_partikli_na_ugriz)
            {
               
                Pusti_Krv();
            }
            if (zvuk_ugriza && EkranSettings.zvuk)
            {
                
                Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
            }
            StartCoroutine(CekajIVrati());
        }
    }

    private void Pusti_Krv()
    {
        // The point is 4 units along the trap's local y, converted to world space.
        Partikli_Ugriz.Aktiviraj(transform.TransformPoint(0f, 4f, 0f));
    }

    IEnumerator CekajIVrati()
    {
        yield return new WaitForSeconds(10f);
        gameObject.transform.parent = tatko;
        // Parks the object at (200, 200, 0) before disabling it.
        gameObject.transform.position = new Vector3(200, 200, 0);
        gameObject.SetActive(false);
    }
}
