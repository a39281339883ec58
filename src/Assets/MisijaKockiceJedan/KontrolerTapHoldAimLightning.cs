/*
 * Shows a lightning weapon at the pointer while the player holds a press that began on the
 * kolajderZaPucanje collider. It aims the weapon around the ragdoll and hides it on release. While
 * the weapon is held, a Damage coroutine sends r_b_oruzja to KontrolerHealth every half second
 * and, if enabled, places a hit effect from the Bazen_Partikli pool.
 */
using UnityEngine;
using System.Collections;

public class KontrolerTapHoldAimLightning : MonoBehaviour {
		
		public Transform kolajderZaPucanje;
		private Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
		private Vector3 pozicijaOruzjaReset = new Vector3(200f, 200f, 0f);
		private bool ubacenoOruzje = false;
		public GameObject oruzje;
		public Transform Ragdoll;
		public GameObject KontrolerHealth;
		public int r_b_oruzja = 5;
		
		private bool nanesi_damage = true;
		public bool partikli_za_udarac = false;
		public PoolBoy Bazen_Partikli;
		
		private float ugaoparametar = 180f;
		private float kolicnik = 1f;
		private Vector3 rotacija = new Vector3(0, 0, 0);
		public Vector3 lokRotacijaSLeva = new Vector3(0, 0, 20);
		public Vector3 lokRotacijaSDesna = new Vector3(0, 180, 20);
		
		public bool zvuk_magneta;
		public AudioSource ZvukMunje;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
		// The weapon appears only when the nearest raycast hit under the pointer is
		// kolajderZaPucanje; presses elsewhere start nothing.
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
						ZvukMunje.Play();
					}
				}
			}
		else if (Input.GetMouseButtonUp(0) && ubacenoOruzje)
		{
			IzbaciOruzje();
			ubacenoOruzje = false;
			if (zvuk_magneta)
			{
				ZvukMunje.Stop();
			}
		} else if (ubacenoOruzje)
		{
			VoziOruzjePoEkranu();
		}
		
		// Only one Damage coroutine is pending at a time, since the flag stays false until its
		// half-second wait ends.
		if (ubacenoOruzje && nanesi_damage)
		{
			nanesi_damage = false;
			StartCoroutine("Damage");
		}
	}
	
	void OnEnable()
	{
		// Cancels any pending hit and reopens the gate so the next hold starts damage again.
		StopCoroutine("Damage");
		nanesi_damage = true;
	}
	
	IEnumerator Damage()
	{
		yield return new WaitForSeconds(0.5f);
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
		if (partikli_za_udarac)
			AktivirajPartikleNaPoziciji(Ragdoll.transform.position + (pozicijaklika - Ragdoll.transform.position).normalized * 3.5f);
		nanesi_damage = true;
	}
	
	private void VoziOruzjePoEkranu()
	{
        pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pozicijaklika.z = 0f;
		// Unlike the magnet controller, the weapon sits exactly on the pointer, with no offset
		// toward the ragdoll.
		oruzje.transform.position = pozicijaklika;
		Naciljaj();
	}
	
	private void Naciljaj()
	{
		// The pointer's x picks the facing side. The slope's atan, times 57.3 to turn radians into
		// degrees, tilts the weapon around 180, so a pointer level with the ragdoll gives
		// rotacija.x of 180.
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
	
	private void RotirajPoPozicijiLutke()
	{
	}
	
	private void AktivirajPartikleNaPoziciji(Vector3 pozicija)
	{
		Bazen_Partikli.Aktiviraj(pozicija);
	}
}
