/*
 * Sets off a timed explosion each time the object is enabled: the animation restarts and a
 * coroutine waits five seconds before Pukni runs. Pukni stops the fuse sound, asks the sound
 * controller for an explosion sound, spawns pooled particles, damages and pushes colliders tagged
 * "lutka" within range, shakes the main camera and asks the parent to remove the object. Health
 * damage is sent at most once per explosion, even when several "lutka" colliders are caught.
 */
using UnityEngine;
using System.Collections;

public class Dinamit_pukni_posle : MonoBehaviour {
	public Transform animirani_transform;
	public string ime_animacije;
	public float radius_sile_eksplozije;
	public PoolBoy Bazen_eksplozije;
	public GameObject KontrolerHealth;
	public int r_b_oruzja;
	
	public float eksplozivna_sila_za_lutku;
	public float eksplozivna_sila_za_ostalo;
	public float radijus_eksplozije;
	/// <summary>
	/// Fixed fuse delay in seconds, not exposed in the inspector.
	/// </summary>
	private float vreme = 5f;
	private bool jednomdamage = false;
	
	public bool zvuk_fitilja;
	public AudioSource Zvuk_fitilja;
	public bool zvuk_eksplozije;
	public GameObject Kontroler_zvuka;
	
	void OnEnable()
	{
		PustiAnimaciju();
		// Stopping first means a re-enable restarts the countdown instead of running two timers at
		// once.
		StopCoroutine("Cekaj_i_Pukni");
		StartCoroutine("Cekaj_i_Pukni");
		if (zvuk_fitilja && EkranSettings.zvuk)
		{
			Zvuk_fitilja.Play();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	private void PustiAnimaciju()
	{
		// Rewinding to zero makes the animation start from its beginning each time the object is
		// reused.
		animirani_transform.animation[ime_animacije].time = 0f;
		animirani_transform.animation.Play(ime_animacije);
	}
	
	private IEnumerator Cekaj_i_Pukni()
	{
		yield return new WaitForSeconds(vreme);
		Pukni ();
	}
	
	private void Pukni()
	{
		// The stop does not check the sound setting; stopping a source that is not playing has no
		// effect.
		if (zvuk_fitilja)
		{
			Zvuk_fitilja.Stop();
		}
		if (zvuk_eksplozije && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		Aktiviraj_Partikle_za_eksploziju( );
		// The overlap uses radius_sile_eksplozije, while the force falloff below uses
		// radijus_eksplozije, so the two fields are set independently.
		Collider[] kolajderi = Physics.OverlapSphere (transform.position, radius_sile_eksplozije);
		DodeliDamageISilu(kolajderi);
		ZadrmajKameru();
		IskljuciSe();
    }

    private void ZadrmajKameru()
    {
        Camera.main.gameObject.SendMessage("Drma_Kamera", 2);
    }

    private void Aktiviraj_Partikle_za_eksploziju()
    {
        Bazen_eksplozije.Aktiviraj(transform.position);
    }

    private void DodeliDamageISilu(Collider[] kolajderi)
    {
        // The flag is rearmed per explosion so only the first "lutka" collider found sets the
        // mission flag and sends Damage; three limb colliders in range give one Damage call but
        // three pushes.
        jednomdamage = true;		
        for (int i = 0; i < kolajderi.Length; i++)
        {
            if (kolajderi[i].gameObject.CompareTag("lutka"))
            {
                if (jednomdamage)
                {
                    jednomdamage = false;
                    Misije_Glavna.bool_misija_10 =  true;
                    KontrolerHealth.SendMessage("Damage", r_b_oruzja);
                }
                kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
            }
        }
    }

    private void IskljuciSe()
    {
       transform.parent.gameObject.SendMessage("SkloniIliUnistiFja");
    }
	
}
