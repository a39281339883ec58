/*
 * Lets the player grab a ragdoll with a magnet weapon. A press whose raycast hits the
 * kolajderZaPucanje collider shows the weapon at the pointer. Holding drags the weapon and pulls
 * the ragdoll toward the pointer, and releasing hides the weapon and flings the ragdoll sideways.
 * While the weapon is held, a Damage coroutine sends r_b_oruzja to KontrolerHealth every half
 * second. Swinging the ragdoll from beyond one x = ±20 edge to beyond the other notifies
 * Misije_Glavna.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMagnet : MonoBehaviour {
	public Transform kolajderZaPucanje;
	private Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
	private Vector3 pozicijaOruzjaReset = new Vector3(200f, 200f, 0f);
	private bool ubacenoOruzje = false;
	public GameObject oruzje;
	public Transform Ragdoll;
	private GameObject KontrolerHealth;
	private bool nanesi_damage = true;
	private Vector3 smer_priblizavanja = new Vector3(0f, 0f, 0f);
	private float koeficijent_magneta = 5000f;
	private float donja_granica = 5f;
	private bool omogucena_lights = true;
	private bool omoguceno_desno_za_misiju_66 = false;
	private bool omoguceno_levo_za_misiju_66 = false;
	private float desno_x_za_misiju_66 = 20f;
	private float levo_x_za_misiju_66 = -20f;
	public GameObject Misije_Glavna;
	
	public int r_b_oruzja = 5;
	private float koeficijent_razlike = 5f;
	private Vector3 ofset = new Vector3(0f, 0f, 0f);

	private float ugaoparametar = 180f;
	private float kolicnik = 1f;
	private Vector3 rotacija = new Vector3(0, 0, 0);
	public Vector3 lokRotacijaSLeva = new Vector3(0, 0, 20);
	public Vector3 lokRotacijaSDesna = new Vector3(0, 180, 20);
	
	public bool zvuk_magneta;
	public AudioSource ZvukMagneta;
	// Use this for initialization
	void Start () {
		// Looked up by name once, and Damage sends to it, so an object named KontrolerHealth must
		// exist when Start runs.
		KontrolerHealth = GameObject.Find("KontrolerHealth");
	}
	
	// Update is called once per frame
	void Update () {
		  if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik) 
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray,out hit) && hit.transform == kolajderZaPucanje)
				{	
					pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					pozicijaklika.z = 0f;
					UbaciOruzjeUScenu();
					ubacenoOruzje = true;
					if (zvuk_magneta && EkranSettings.zvuk)
					{
						ZvukMagneta.Play();
					}
				}
			}
		else if (Input.GetMouseButtonUp(0) && ubacenoOruzje)
		{
			IzbaciOruzje();
			LansirajLika();
			ubacenoOruzje = false;
			if (zvuk_magneta)
			{
				ZvukMagneta.Stop();
			}
		} else if (ubacenoOruzje)
		{
			VoziOruzjePoEkranu();
			PriblizavajLika();
		}
		
		// nanesi_damage stays false while a Damage coroutine waits, so at most one hit is pending
		// at a time.
		if (ubacenoOruzje && nanesi_damage)
		{
			nanesi_damage = false;
			StartCoroutine("Damage");
		}
	}
	
	private void PriblizavajLika()
	{
		smer_priblizavanja = (pozicijaklika - Ragdoll.transform.position).normalized;
		Ragdoll.rigidbody.AddForce(koeficijent_magneta*smer_priblizavanja);
		// The flag makes this a one-shot switch. The lights-off message goes once when the weapon
		// comes within donja_granica (5) of the ragdoll, and the lights-on message goes once when
		// it moves back beyond that distance.
		if (omogucena_lights)
		{
			if ((oruzje.transform.position - Ragdoll.transform.position).magnitude < donja_granica)
			{
				omogucena_lights = false;
				oruzje.SendMessage("OnemoguciLights");
			}
		} else {
			if ((oruzje.transform.position - Ragdoll.transform.position).magnitude > donja_granica)
			{
				omogucena_lights = true;
				oruzje.SendMessage("OmoguciLights");
			}
		}

		// A crossing counts only after the ragdoll has been past the opposite edge. For example, x
		// = -25 sets the right flag, then x = 25 finds it set, sends Misija_I_rb_66 and clears it.
		if (Ragdoll.transform.position.x < levo_x_za_misiju_66)
		{
			omoguceno_desno_za_misiju_66 = true;
			if (omoguceno_levo_za_misiju_66)
			{
				Misije_Glavna.SendMessage("Misija_I_rb_66",1,SendMessageOptions.DontRequireReceiver);
			}
			omoguceno_levo_za_misiju_66 = false;
		}
		if (Ragdoll.transform.position.x > desno_x_za_misiju_66)
		{
			omoguceno_levo_za_misiju_66 = true;
			if (omoguceno_desno_za_misiju_66)
			{
				Misije_Glavna.SendMessage("Misija_I_rb_66",1,SendMessageOptions.DontRequireReceiver);
			}
			omoguceno_desno_za_misiju_66 = false;
		}	
		
	}
	
	void OnEnable()
	{
		// Resetting here lets a new hold start a fresh damage cycle and makes the mission-66 swing
		// count from scratch.
		StopCoroutine("Damage");
		nanesi_damage = true;
		omoguceno_desno_za_misiju_66 = false;
		omoguceno_levo_za_misiju_66 = false;
	}
	
	IEnumerator Damage()
	{
		yield return new WaitForSeconds(0.5f);
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
		nanesi_damage = true;
	}
	
	private void VoziOruzjePoEkranu()
	{
        pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pozicijaklika.z = 0f;
		// Keeps the weapon koeficijent_razlike (5) units short of the pointer, on the ragdoll's
		// side. With the ragdoll at (0,0) and the pointer at (10,0), ofset is (5,0) and the weapon
		// sits at (5,0).
		ofset = koeficijent_razlike*(pozicijaklika - Ragdoll.position).normalized;
		oruzje.transform.position = pozicijaklika - ofset;
		Naciljaj();
	}
	
	private void Naciljaj()
	{
		// 57.3 turns the atan of the ragdoll-to-pointer slope from radians into degrees. With the
		// ragdoll at (0,0) and the pointer at (10,10), kolicnik is 1 and atan gives 45 degrees, so
		// rotacija becomes (135, 90, 0).
		if (pozicijaklika.x > Ragdoll.position.x)
        {
            rotacija.y = 90;
			kolicnik = (Ragdoll.transform.position.y - pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.x = -57.3f*Mathf.Atan(kolicnik) + ugaoparametar;
		}
        else
        {
            rotacija.y = -90;
			kolicnik = (Ragdoll.transform.position.y - pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.x = 57.3f*Mathf.Atan(kolicnik) + ugaoparametar;
        }
		oruzje.transform.localEulerAngles = rotacija;
		
	}
	
	private void UbaciOruzjeUScenu ()
	{
		oruzje.transform.position = pozicijaklika;
		RotirajPoPozicijiLutke();
		oruzje.SetActive(true);
	}
	
	private void IzbaciOruzje ()
	{
		oruzje.transform.position = pozicijaOruzjaReset;
		oruzje.SetActive(false);
	}
	
	private void LansirajLika()
	{
		// The impulse of 12000 sideways and 3000 up points toward the middle, which is rightward
		// at exactly x = 0, throwing the ragdoll back across the scene.
		if (Ragdoll.transform.position.x > 0f)
		{
			Ragdoll.rigidbody.AddForce(-12000, 3000f, 0f, ForceMode.Impulse);
		} else {
			Ragdoll.rigidbody.AddForce(12000f, 3000f, 0f, ForceMode.Impulse);
		}
	}
	
	private void RotirajPoPozicijiLutke()
	{
	}
}
