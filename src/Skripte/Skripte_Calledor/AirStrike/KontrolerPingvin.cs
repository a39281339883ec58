//OVAJ KONTROLER KONTROLISE KRETANJE I PUCNJAVU PINGVINA

using UnityEngine;
using System.Collections;

public class KontrolerPingvin : MonoBehaviour 
{
	public GameObject KontrolerHealth;
	/// <summary>
	/// Seconds before SkloniIliUnisti parks and deactivates the penguin.
	/// </summary>
	private float zivotno_vreme = 15f;
	public Transform tatko;
	private Transform Ragdoll;
	private float brzina = 3f;
	private int pocetni_pravac;
	/// <summary>
	/// Horizontal distance to the ragdoll beyond which the penguin walks instead of shooting.
	/// </summary>
	private float granica_za_kretanje = 20f;
	private float fire_rate = 1f;
	private float vreme;
	public Transform tatko_za_metkovi_tj_bombone;
	public Transform[] nizMunicije;
	public Transform pozicija_na_koju_treba_da_se_postavi_metak;
	private Vector3 impuls_za_metak = new Vector3(0,0,0);
	private Quaternion nulaQuat = new Quaternion(0,0,0,0);
	private Vector3 inicijalna_rotacija_metka = new Vector3(0,0,0);
	/// <summary>
	/// Starts at -1 so the first search's increment lands on slot 0.
	/// </summary>
	private int indeks = -1;
	/// <summary>
	/// While true, no shot starts when every ammo object is already active.
	/// </summary>
	private bool daLiPostojiMaxbrojAktivnih = true;
	public bool zvuk_pingvin;
	public GameObject Kontroler_zvuka;
	private float korak_za_zvuk = 1.5f;
	private float vreme_za_zvuk;
	
	void OnEnable ()
	{
		transform.GetChild (0).animation.Play();
		// Looked up on every enable, so tatko must carry KontrolerPostaviILocirajLika.
		Ragdoll = tatko.GetComponent<KontrolerPostaviILocirajLika> ().Ragdoll; 
		transform.collider.enabled = true;
		rigidbody.isKinematic = false;
		
        if(transform.position.x >Ragdoll.transform.position.x)
        {
			transform.rotation =  Quaternion.AngleAxis(180, Vector3.up);
        }
        else
        {
			transform.rotation =  Quaternion.AngleAxis(0, Vector3.up);
        }
		
		StopCoroutine("SkloniIliUnisti");
		StartCoroutine("SkloniIliUnisti");
	} 
	
	// Update is called once per frame
	void Update () 
	{
		// Example: penguin x 30 and ragdoll x 5 give 25 > 20, so it moves 3 units per second
		// toward the ragdoll with the walk animation.
		if(transform.position.x - Ragdoll.position.x < -granica_za_kretanje || transform.position.x - Ragdoll.position.x > granica_za_kretanje)
		{
			float step = brzina * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Ragdoll.position, step);
			if(!transform.GetChild (0).animation.IsPlaying("PingvinKlajKlaj"))
			{
				transform.GetChild (0).animation.Stop ("PingvinPucPuc");
				transform.GetChild (0).animation.Play("PingvinKlajKlaj");
			}
		}
		else if(transform.GetChild (0).animation.IsPlaying("PingvinKlajKlaj")) 
		{
			transform.GetChild (0).animation.Stop ("PingvinKlajKlaj");
		}
		else if(Time.time > vreme)
		{
			if(NadjiOdgovarajuciIndeks())
			{
				// The cooldown is set only when a free slot exists; the shot itself comes later,
				// through the animation event that calls Ispali with this indeks.
				vreme = Time.time + fire_rate;
				transform.GetChild (0).animation.Play("PingvinPucPuc");
			}
		}
		
		
		// pocetni_pravac is 0 only before the first Update, since OnEnable never resets it; 1
		// means right of the ragdoll, 2 left, and crossing over flips the facing.
		if(pocetni_pravac == 0)
		{
			if(transform.position.x - Ragdoll.position.x<=0)
			{
				pocetni_pravac = 2;
			}
			else
			{
				pocetni_pravac = 1;
			}
		}
		if(pocetni_pravac == 1)
		{
			if(transform.position.x - Ragdoll.position.x<0)
			{
				pocetni_pravac = 2;
				transform.rotation =  Quaternion.AngleAxis(0, Vector3.up);
			}
		}
		else if(pocetni_pravac == 2)
		{
			if(transform.position.x - Ragdoll.position.x>0)
			{
				pocetni_pravac = 1;
				transform.rotation =  Quaternion.AngleAxis(180, Vector3.up);
			}
		}
		// Penguin sound at most every 1.5 s, skipped while the shooting animation plays.
		if(Time.time > vreme_za_zvuk)
		{
			vreme_za_zvuk = Time.time + korak_za_zvuk;
			if(zvuk_pingvin && EkranSettings.zvuk && !transform.GetChild (0).animation.IsPlaying("PingvinPucPuc"))
			{
				Kontroler_zvuka.SendMessage("Pingvin", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	
	
	IEnumerator SkloniIliUnisti()
	{
		yield return new WaitForSeconds(zivotno_vreme); 
		transform.parent = tatko;
		transform.position = new Vector3(200,200,0);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Immediate version of the timer's cleanup, stopping the timer first.
	/// </summary>
	public void SkloniIliUnistiFja()
	{
		StopCoroutine("SkloniIliUnisti");
		transform.parent = tatko;
		transform.position = new Vector3(200,200,0);
		gameObject.SetActive(false);
	}
	
	private void Ispali()
	{
		nizMunicije[indeks].position = pozicija_na_koju_treba_da_se_postavi_metak.position;
		// Parented to the penguin so a zero local rotation matches its facing before the bullet
		// moves under tatko_za_metkovi_tj_bombone.
		nizMunicije[indeks].parent = transform;
		nizMunicije[indeks].localRotation = nulaQuat;
		nizMunicije[indeks].Rotate(inicijalna_rotacija_metka);
		// Yaw between 100 and 250 degrees means the 180-degree facing, so the impulse is
		// (-100,10,0); otherwise it is (100,10,0).
		if(transform.rotation.eulerAngles.y > 100 && transform.rotation.eulerAngles.y < 250)
		{
			impuls_za_metak.x = -100;
			impuls_za_metak.y = 10;
			impuls_za_metak.z = 0;
		}
		else
		{
			impuls_za_metak.x = 100;
			impuls_za_metak.y = 10;
			impuls_za_metak.z = 0;
		}
		nizMunicije[indeks].rigidbody.isKinematic = false;
		nizMunicije[indeks].parent = tatko_za_metkovi_tj_bombone;
		nizMunicije[indeks].gameObject.SetActive(true);
		nizMunicije[indeks].rigidbody.AddForce(impuls_za_metak,ForceMode.Impulse);
	}
	
	/// <summary>
	/// Round-robin search for an inactive ammo slot: advance indeks, then scan at most Length
	/// slots. Example with 3 slots and indeks 2: it wraps to 0; if 0 is active and 1 is not, indeks
	/// becomes 1 and true returns; if all are active, br reaches 3 and false returns. The array
	/// must not be empty.
	/// </summary>
	private bool NadjiOdgovarajuciIndeks()
   {
      indeks++;
      if(indeks == nizMunicije.Length)
      {
         indeks = 0;
      }
      int pomocna = indeks;
      int br = 0;
      while(nizMunicije[pomocna].gameObject.activeInHierarchy && br < nizMunicije.Length)
      {
         br++;
         pomocna++;
         if(pomocna == nizMunicije.Length)
         {
            pomocna = 0;
         }
      }
      
      if(daLiPostojiMaxbrojAktivnih)
      {
         if(br != nizMunicije.Length)
         {
            indeks = pomocna;
            return true;
         }
         else
         {
         	return false;
         }
      }
      else
      {
         indeks = pomocna;
         return true;
      }
   }
}
