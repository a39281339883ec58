/*
 * Controls a thrown fan in one of two modes. When kolajderiNaDecu is set, each child carries its
 * own collider and rigidbody. Otherwise the object uses its own BoxColliders. Start caches the
 * child poses or the collider list, and OnEnable restores them, re-enables physics and plays
 * OkretanjeLepeza. A hit stops the animation and freezes the physics. A hit on a "lutka" object
 * also sends Damage and an optional sound. After 5 seconds, or at once through SkloniIliUnistiFja,
 * the object returns under parent, is parked at (200, 200, 0) and is deactivated.
 */
using UnityEngine;
using System.Collections;

public class KontrolerLepeza : MonoBehaviour {

    public GameObject KontrolerHealth;

    public Transform parent;
    public bool kolajderiNaDecu = false;
    public GameObject LepezaPozadina;
    private Collider[] nizKolajdera;
    private bool ispaljenabool = false;

    public bool kolizijabool = false;

    public GameObject Kontroler_zvuka;
    public bool zvuk_uboda;

    public int r_b_oruzja = 3;




    /// <summary>
    /// Stays true until Start ends. Unity runs OnEnable before Start, so the first OnEnable sees it
    /// and skips restoring caches that are still empty.
    /// </summary>
    bool inicijalno = true;
    /// <summary>
    /// Lets only the first child-mode hit start the reset coroutine. CekajIResetuj and
    /// SkloniIliUnistiFja set it back to true.
    /// </summary>
    private bool prvakolizija = true;
    /// <summary>
    /// Local poses of the children, captured once in Start. The child count must not exceed ten.
    /// </summary>
    private Vector3[] lokalnePozicijeDelova = new Vector3[10]
                           { new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),
                             new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f)
                           };

    private Vector3[] lokalneRotacijeDelova = new Vector3[10]
                           { new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),
                             new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f),new Vector3(0f,0f,0f)
                           };
  // Use this for initialization
	void Start () {

        if (kolajderiNaDecu)
        {
            if (inicijalno)
            {
                for (int a = 0; a < transform.childCount; a++)
                {
                    lokalnePozicijeDelova[a] = transform.GetChild(a).localPosition;
                    lokalneRotacijeDelova[a] = transform.GetChild(a).localEulerAngles;
                }

                LepezaPozadina.SetActive(true);
            }
         
        }
        else
        {
            // Every BoxCollider on this object. OnCollisionEnter disables them and OnEnable turns
            // them back on.
            nizKolajdera = transform.GetComponents<BoxCollider>();
        }

        inicijalno = false;
	}

  void Update () 
  {
  }

  public void SetujStaTreba()
  {
  }

  public void SetujPocetak()
  {
        if (kolajderiNaDecu)
        {
            for (int a = 0; a < transform.childCount; a++)
            {
              transform.GetChild(a).collider.enabled = true;
              transform.GetChild(a).rigidbody.isKinematic = false;
            }

            LepezaPozadina.SetActive(true);
        }
        else
        {
              collider.enabled = true;
              rigidbody.isKinematic = false;
        }
  }

  void OnEnable()
  {
      kolizijabool = false;
      ispaljenabool = false;

        if (kolajderiNaDecu)
        {

            // On later enables, children that were thrown, frozen or re-parented are put back to
            // their cached local poses with physics restored.
            if (!inicijalno)
            {

                for (int a = 0; a < transform.childCount; a++)
                {
                  transform.GetChild(a).localPosition = lokalnePozicijeDelova[a];
                  transform.GetChild(a).localEulerAngles = lokalneRotacijeDelova[a];
                  transform.GetChild(a).collider.enabled = true;
                  transform.GetChild(a).rigidbody.isKinematic = false;
                }
            }

            LepezaPozadina.SetActive(true);
        }
        else
        {
          if (!inicijalno)
          {
            for (int a = 0; a < nizKolajdera.Length; a++)
            {
              nizKolajdera[a].enabled = true;
            }
          }
              collider.enabled = true;
              rigidbody.isKinematic = false;
              // Clears any leftover velocity so the next throw starts from rest.
              rigidbody.velocity = Vector3.zero;
        }


        // In child mode, LepezaUpgradeNovo is only sped up here. Ispaljena starts it later.
        animation["OkretanjeLepeza"].speed = 5f;
        animation.Play("OkretanjeLepeza");
        if (kolajderiNaDecu)
        {
            animation["LepezaUpgradeNovo"].speed = 5f;
        }
  }

  public void KolizijaSaLikom(Transform udareniDeo)
  {


    // Reparenting to the struck part makes the stuck fan move with that body until the reset.
    KontrolerHealth.SendMessage("Damage", r_b_oruzja);
    transform.parent = udareniDeo;
    if (zvuk_uboda && EkranSettings.zvuk)
        {
            Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
        }

        Kolizija();

  }

  public void ObicnaKolizija(Transform udareniDeo)
  {
    Kolizija();
  }

  public void Kolizija()
  {
    animation.Stop();

 if (kolajderiNaDecu)
        {
            for (int a = 0; a < transform.childCount; a++)
            {
                transform.GetChild(a).collider.enabled = false;
                transform.GetChild(a).rigidbody.isKinematic = true;
            }
        }
        else
        {
              rigidbody.isKinematic = true;
        }

    // The coroutine is started by name so SkloniIliUnistiFja can cancel it with
    // StopCoroutine("CekajIResetuj").
    StartCoroutine("CekajIResetuj");
  }

  IEnumerator CekajIResetuj()
  {
    yield return new WaitForSeconds(5f); 
    transform.parent = parent;
    transform.position = new Vector3(200f, 200f, 0f);

       
    if (kolajderiNaDecu)
    {
        prvakolizija = true;
    }

    gameObject.SetActive(false);
  }



  void OnCollisionEnter(Collision o)
  {
        // Only plain mode reacts here. In child mode this handler does nothing.
        if (!kolajderiNaDecu)
        {
            // Freezes the body and disables every box collider before dispatching, so further
            // contacts stop registering.
            gameObject.rigidbody.isKinematic = true;
            for (int a = 0; a < nizKolajdera.Length; a++ )
            {
                    nizKolajdera[a].enabled = false;
            }

            if(o.gameObject.CompareTag("lutka"))
            {
                  KolizijaSaLikom(o.transform);
              }
              else
              {
                  ObicnaKolizija(o.transform);
              }
        }
  }

  /// <summary>
  /// Ignored once kolizijabool is set. The angle is atan(y/x) in degrees (57.3 per radian), plus
  /// 180 when x &lt; 0 to reach the left half. For example, pravac (-1, 1) gives k = -1, then -45 +
  /// 180 = 135 degrees. The doubled vector is applied to each child as a velocity change.
  /// </summary>
  private void Ispaljena(Vector3 pravac)
  {
    ispaljenabool = true;

    if (!kolizijabool)
    {
    animation.Stop();

    transform.rotation = new Quaternion(0f,0f,0f,0f);
    Vector3 rotacijaLepeze = new Vector3(0f, 0f, 0f);
    float pomerajuglornogdela;
    if (pravac.x < 0f)
    {
        pomerajuglornogdela = 180f;
    }
    else
    {
        pomerajuglornogdela = 0f;
    }
    float k = pravac.y / pravac.x;
    rotacijaLepeze.z = 57.3f * Mathf.Atan(k) + pomerajuglornogdela;
    transform.Rotate(rotacijaLepeze);

    pravac = pravac * 2f;

    for (int a = 0; a < transform.childCount; a++)
    {
           transform.GetChild(a).rigidbody.AddForce(pravac, ForceMode.VelocityChange);
    }

    LepezaPozadina.SetActive(false);
    animation.Play("LepezaUpgradeNovo");
    }
  }

/// <summary>
/// Snaps every child to the hit transform, freezes it, sends StartujResetKorutinu and reparents it.
/// This happens only if the fan was not yet fired or is still in flight. The loop runs backwards
/// because reparenting removes children and shifts the later indices. Damage and sound are sent on
/// every call, but only the first call starts the reset.
/// </summary>
private void KolizijaSaLikomUpgrade(Transform udareniTransform)
{
    if (!ispaljenabool  || animation.IsPlaying("LepezaUpgradeNovo"))
    {
        animation.Stop();

        for (int a = transform.childCount - 1; a > -1; a--)
        {
                transform.GetChild(a).collider.enabled =  false;
                transform.GetChild(a).rigidbody.isKinematic = true;
                transform.GetChild(a).transform.position = udareniTransform.position;
                transform.GetChild(a).gameObject.SendMessage("StartujResetKorutinu");
                transform.GetChild(a).parent = udareniTransform;
        }
    }

    kolizijabool = true;
    KontrolerHealth.SendMessage("Damage", r_b_oruzja);

    if (prvakolizija)
    {
        prvakolizija = false;

        StartCoroutine(CekajIResetuj());
    } 

    if (zvuk_uboda && EkranSettings.zvuk)
    {
        Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>
/// Marks the collision so a later Ispaljena does nothing, and starts the reset only on the first
/// hit.
/// </summary>
private void ObicnaKolizijaUpgrade(Transform udareniTransform)
{
    animation.Stop();
    kolizijabool = true;

    if (prvakolizija)
    {
        prvakolizija = false;

        StartCoroutine(CekajIResetuj());
    }
}

  /// <summary>
  /// Does the same as CekajIResetuj but immediately, and first cancels a pending reset started by
  /// name.
  /// </summary>
  public void SkloniIliUnistiFja()
  {
      StopCoroutine("CekajIResetuj");

    transform.parent = parent;
    transform.position = new Vector3(200f, 200f, 0f);
        
    if (kolajderiNaDecu)
    {
        prvakolizija = true;
    }

    gameObject.SetActive(false);
  }



} //class
