/*
 * Flies a rocket along its parent's local x axis while it bobs on a sine wave and tilts with the
 * matching cosine, and makes it explode on its first collision or when the `vremeEksplozija` timer
 * started in `OnEnable` runs out. An explosion optionally sends a sound message, spawns pooled
 * particles, and applies forces to every rigidbody in a sphere. It damages `KontrolerHealth` once
 * if any "lutka" collider is hit, and shakes the camera. The rocket then parks its parent far
 * away, sends `VratiNaMesto` to the parent and deactivates itself, so the next `OnEnable` starts a
 * fresh flight.
 */
using UnityEngine;
using System.Collections;

public class KontrolerRaketa : MonoBehaviour
{
    public float brzina_kretanja = 1;
    float amplituda = 1;
    float period = 1;
    Vector3 m_centerPosition;
    float stepeni;

    public PoolBoy BazenEksplozije;

    void OnEnable()
    {
        StopCoroutine("CekajIPukni");
        StartCoroutine("CekajIPukni");
        // Each enable restarts the flight from local (-30, 0, 0), and the oscillation centre
        // starts from there.
        transform.localPosition = new Vector3(-30, 0, 0);
        m_centerPosition = transform.localPosition;
        if(zvuk_fitilja && EkranSettings.zvuk)
        {
            Zvuk_fitilja.Play();
        }
    }
    IEnumerator CekajIPukni()
    {
        yield return new WaitForSeconds(vremeEksplozija);
        Eksplozija();
    }
    void Start()
    {
        m_centerPosition = transform.localPosition;



    }
    /// <summary>
    /// Guards the damage so it is sent once per explosion even when several "lutka" colliders fall
    /// inside the sphere.
    /// </summary>
    bool jednomdamage;
    // Update is called once per frame
    void Update()
    {

        float pomocna = Time.deltaTime;
        m_centerPosition.x = m_centerPosition.x + pomocna * brzina_kretanja;
        float degreesPerSecond = 360 / period;
        // `Mathf.Repeat` keeps the phase in [0, 360). With `period` 1 the phase advances 360°/s,
        // so at 60 fps it grows about 6° per frame.
        stepeni = Mathf.Repeat(stepeni + (pomocna * degreesPerSecond), 360);
        float radians = stepeni * Mathf.Deg2Rad;

        // With `amplituda` 1, a phase of 90° gives a y offset of 1 and 270° gives -1. The centre
        // keeps moving along x underneath.
        Vector3 offset = new Vector3(0, amplituda * Mathf.Sin(radians), 0);
        transform.localPosition = m_centerPosition + offset;
        // The tilt is the cosine of the same phase, so it peaks at `koeficijent`·`amplituda` = 7°
        // at phase 0 and is 0° at the top of the bob.
        transform.localRotation = Quaternion.AngleAxis(koeficijent * amplituda * Mathf.Cos(radians), Vector3.forward);

    }

    void OnCollisionEnter(Collision o)
    {
        Eksplozija();
    }

    public int r_b_oruzja = 5;
    public bool zvuk = false;
    public GameObject Kontroler_zvuka;
    public bool zvuk_fitilja = false;
    public AudioSource Zvuk_fitilja;
    public float radiusDemidza = 20;
    public float eksplozivna_sila_za_lutku = 100000;
    public float eksplozivna_sila_za_ostalo = 50000;
    public float radijus_eksplozije = 30;
    private void Eksplozija()
    {

        if(zvuk && EkranSettings.zvuk)
        {
            Kontroler_zvuka.SendMessage("Eksplozija", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
        }
        
            
        AktivirajPartikleZaEksploziju();
        // `radiusDemidza` only picks which colliders are affected; `radijus_eksplozije` separately
        // sets the falloff of the force applied to them.
        Collider[] kolajderi = Physics.OverlapSphere(transform.position, radiusDemidza);
        DodeliDamageISilu(kolajderi);
        Zadrmaj_Kameru();
        ResetujCeoObjekat();
        
    }
    private void Zadrmaj_Kameru()
    {
        Camera.main.gameObject.SendMessage("Drma_Kamera", 2);
    }

    private void AktivirajPartikleZaEksploziju()
    {
        BazenEksplozije.Aktiviraj(transform.position);
    }

    /// <summary>
    /// The maximum tilt in degrees per unit of amplitude.
    /// </summary>
    float koeficijent = 7f;

    private void DodeliDamageISilu(Collider[] kolajderi)
    {
        jednomdamage = true;
        for (int i = 0; i < kolajderi.Length; i++)
        {
            if (kolajderi[i].gameObject.CompareTag("lutka"))
            {
                if (jednomdamage)
                {
                    jednomdamage = false;
                    KontrolerHealth.SendMessage("Damage", r_b_oruzja);
                }

                kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
            }
            else if (kolajderi[i].transform != transform && kolajderi[i].rigidbody)
            {
                kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo, transform.position, radijus_eksplozije);
            }
        }
    }
    public GameObject KontrolerHealth;
    private void ResetujCeoObjekat()
    {

        transform.localPosition = Vector3.zero;
        // The parent is moved far off the play area before it is told to return.
        transform.parent.position = new Vector3(200, 200, 0);
        (transform.parent.gameObject).SendMessage("VratiNaMesto", SendMessageOptions.DontRequireReceiver);
        // Deactivating also stops the running `CekajIPukni` coroutine, so a rocket that exploded
        // on collision does not explode again when the timer ends.
        gameObject.SetActive(false);
    }

    public float vremeEksplozija = 4;
}
