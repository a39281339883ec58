/*
 * A throwable physics object: on enable it is kicked upward with a spin, can restart an animation,
 * and can start a fuse countdown. A mouse press on its collider grabs it and records how far it
 * moves every short interval in a ten-slot ring buffer. Releasing the mouse sets its velocity from
 * the average of those moves and sends "Pocni" to its parent. Hard hits on objects tagged "lutka"
 * cause damage, sound and particles, at most once per second. When the fuse runs out it explodes,
 * pushes nearby rigidbodies, and then deactivates itself under tatko.
 */
using UnityEngine;
using System.Collections;

public class KontrolerOskariGremiji : MonoBehaviour
{
    public GameObject KontrolerHealth;
    public Transform tatko;
    public bool bool_animacija_na_startu_ = false;
    public string ime_animacije;
    public Transform animirani_transform;
    void OnEnable()
    {
        // Deactivating a GameObject stops its coroutines, so a lockout from the last life may
        // never have cleared; it is reset here.
        dozvoljen_udarac = true;
        transform.collider.enabled = true;
        //200 je glupost, to bi trebalo da bude dovoljno da se odmakne od cevi....
        rigidbody.AddForce(0, 200, 0, ForceMode.Impulse);
        rigidbody.AddTorque(0, 0, 100, ForceMode.Impulse);

        if (bool_animacija_na_startu_)
        {
            animirani_transform.animation[ime_animacije].time = 0f;
            animirani_transform.animation.Play();
        }
        if (ukljucenTajmer)
        {
            // Stopping by name first leaves only one fuse running if the object is enabled again.
            StopCoroutine("Odbrojavanje");
            StartCoroutine("Odbrojavanje");
        }

    }

    public bool ukljucenTajmer = false;
    public PoolBoy BazenEksplozije;
    public PoolBoy BazenEksplozijeNaUdaracULika;


    public bool bool_pokupi_draggerom = false;
    public MojDrag dragger;
    bool bool_vozi;



    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Only a press whose ray hits this object's own collider first grabs it.
                if (hit.transform == transform)
                {
                    Hvata_Bombu();
                    if (bool_pokupi_draggerom)
                    {
                        dragger.Prijavljuje_se_za_drag(transform);
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit) || bool_vozi)
            {
                // A release launches only if this object was grabbed, whatever the ray hit.
                if (bool_vozi)
                {
                    bool_vozi = false;
                    Lansiraj();
                }
            }
        }
        else if (bool_vozi)
        {
            // While held, a sample is taken at most every rate seconds and at most once per frame,
            // so slow frames give longer intervals. The index wraps after slot 9, so the buffer
            // holds the last ten moves.
            if (vreme < Time.time)
            {
                vreme = Time.time + rate;
                niz_razlika[trenutni_indeks] = transform.position - temp_pozicija;
                temp_pozicija = transform.position;
                trenutni_indeks++;
                if (trenutni_indeks == niz_razlika.Length)
                {
                    trenutni_indeks = 0;
                }

            }
        }
    }


    public void Hvata_Bombu()
    {
        bool_vozi = true;
        // Grabbing restarts sampling from the current position, so the first sample counts only
        // movement after the grab.
        ResetujNizPozicija();
    }

    Vector3[] niz_razlika = new Vector3[10]{new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0),
                                            new Vector3(0,0,0)};
    float rate = 0.01f;
    float koeficijent_sile_izbacivanja = 100;
    Vector3 temp_razlika = new Vector3(0, 0, 0);
    Vector3 temp_pozicija = new Vector3(0, 0, 0);
    private void ResetujNizPozicija()
    {
        temp_pozicija = transform.position;
        vreme = Time.time + rate;
        temp_razlika = Vector3.zero;
        trenutni_indeks = 0;

        for (int i = 0; i < niz_razlika.Length; i++)
        {
            // Slots are zeroed, so a hold shorter than ten samples averages real moves with zeros
            // and gives a weaker throw.
            niz_razlika[i] = Vector3.zero;
        }
    }
    int trenutni_indeks;
    float vreme;
    void Lansiraj()
    {
        // temp_razlika was zeroed on grab, so the sum starts from zero. Example: ten samples of
        // 0.05 on x average to 0.05, and the velocity is 100 * 0.05 = 5 along x.
        for (int i = 0; i < niz_razlika.Length; i++)
        {
            temp_razlika = temp_razlika + niz_razlika[i];
        }
        temp_razlika = temp_razlika / niz_razlika.Length;

        rigidbody.velocity = koeficijent_sile_izbacivanja * temp_razlika;
        if (zvuk_lansiranja && EkranSettings.zvuk)
        {
            Kontroler_zvuka.SendMessage("Bacanje", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
            
        }
        (transform.parent.gameObject).SendMessage("Pocni");
    }


    public bool Oscar_bool = false;
    public bool zvuk_bool = false;
    public bool zvuk_lansiranja = false;
    public GameObject Kontroler_zvuka;
    bool dozvoljen_udarac = true;
    
    void OnCollisionEnter(Collision o)
    {
        // A hit counts as hard if x or y of the relative velocity goes past ±100; z is ignored.
        // For example, (80, -120, 0) qualifies.
        if (o.relativeVelocity.x > 100 || o.relativeVelocity.x < -100 || o.relativeVelocity.y > 100 || o.relativeVelocity.y < -100)
        {
            if (o.gameObject.CompareTag("lutka"))
            {
                UdaracULika(o);
            }
            
        }
        else if (rigidbody.velocity.magnitude < 20)//to je sluccaj kad su slabo ispaljeni!
        {
            if (o.relativeVelocity.x > 70 || o.relativeVelocity.x < -70 || o.relativeVelocity.y > 70 || o.relativeVelocity.y < -70)
            {
                if(o.gameObject.CompareTag("lutka"))
                { UdaracULika(o); }
            }
        }
        

    }

    private void UdaracULika(Collision o)
    {
        if(dozvoljen_udarac)
        {
            // The flag stays false for one second, so repeated contacts in that time deal no
            // further damage.
            dozvoljen_udarac = false;
            StartCoroutine("Cekaj_Sek_Pa_Dozvoli_Udarac");
            AktivirajPartikleZaEksplozijuNaUdaracULika(o.transform.position);
            KontrolerHealth.SendMessage("Damage", r_b_oruzja);
            if (zvuk_bool && EkranSettings.zvuk)
            {
                Kontroler_zvuka.SendMessage("Eksplozija", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
            }
        }

    }
    IEnumerator Cekaj_Sek_Pa_Dozvoli_Udarac()
    {
        yield return new WaitForSeconds(1);
        dozvoljen_udarac = true;
    }

    public int r_b_oruzja = 5;
    public float radiusDemidza = 20;
    public float eksplozivna_sila_za_lutku = 100000;
    public float eksplozivna_sila_za_ostalo = 50000;
    public float radijus_eksplozije = 30;

    private void Eksplozija()
    {
        AktivirajPartikleZaEksploziju();
        // Colliders are found within radiusDemidza, while the force falloff uses
        // radijus_eksplozije.
        Collider[] kolajderi = Physics.OverlapSphere(transform.position,radiusDemidza);
        DodeliDamageISilu(kolajderi);
        IskljuciObjekat();
    }
    private void AktivirajPartikleZaEksploziju()
    {
        BazenEksplozije.Aktiviraj(transform.position);
    }
    private void AktivirajPartikleZaEksplozijuNaUdaracULika(Vector3 pozicija_kolizije)
    {
        BazenEksplozijeNaUdaracULika.Aktiviraj(pozicija_kolizije);
    }
    public bool bool_eksplozija_na_udarac = true;
    private void DodeliDamageISilu(Collider[] kolajderi)
    {
        for (int i = 0; i < kolajderi.Length; i++)
        {
            // "lutka" colliders get the larger force, with no rigidbody check. Other colliders are
            // pushed only if they have a rigidbody and are not this object.
            if (kolajderi[i].gameObject.CompareTag("lutka"))
            {
                kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
            }
            else if (kolajderi[i].transform != transform && kolajderi[i].rigidbody)
            {
                kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo, transform.position, radijus_eksplozije);
            }
        }
    }
    private void IskljuciObjekat()
    {
        // This puts the object back in its starting state for reuse: motion stopped, parent set to
        // tatko, collider on. The final SetActive(false) also stops any running coroutines.
        gameObject.rigidbody.isKinematic = false;
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        transform.parent = tatko;
        transform.collider.enabled = true;
        gameObject.SetActive(false);
    }

    public float vremeEksplozija = 3;
    IEnumerator Odbrojavanje()
    {
        // This runs only when ukljucenTajmer is set at enable, and it explodes vremeEksplozija
        // seconds later.
        yield return new WaitForSeconds(vremeEksplozija);
        Eksplozija();
    }
}
