/*
 * Fires a hit when a click is released on KolajderZaPucanje. A pooled object is placed at the
 * ragdoll, the ragdoll is launched upward and randomly left or right, and Damage is sent. Shots
 * are limited to one per 0.4 s and need a free pool slot.
 */
using UnityEngine;

public class KontrolerComicBook : MonoBehaviour {

	public Transform KolajderZaPucanje;
	public Transform Ragdoll;
	public Transform pater_familias;
	public int r_b_oruzja = 3;
	public Transform[] nizMunicije;
	private float fire_rate = 0.4f;
	private float vreme;
	public GameObject KontrolerHealth;
	private Vector3 pozicija_na_kojoj_se_stvaraju = new Vector3(0f, 0f, 0f);
	private int indeks = -1;
	private bool daLiPostojiMaxbrojAktivnih = true;
	public bool zvuk_udarca;
	public GameObject Kontroler_zvuka;

	void OnEnable()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonUp(0) && Podesavanja.dozvoljenklik)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				// The pool search runs before the rate check, so indeks also advances on clicks
				// that fire_rate rejects.
				if (hit.transform == KolajderZaPucanje && NadjiOdgovarajuciIndeks() && vreme < Time.time)
				{
					vreme = Time.time + fire_rate;
					UbaciUScenu();
					DodeliDamageISilu();
				}
			}
		}
	}

	void	UbaciUScenu()
	{
		nizMunicije [indeks].parent = pater_familias;
		pozicija_na_kojoj_se_stvaraju = Ragdoll.transform.position;
		nizMunicije [indeks].transform.position = pozicija_na_kojoj_se_stvaraju;
		nizMunicije [indeks].gameObject.SetActive (true);
		if (zvuk_udarca && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Eksplozija", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
	}

	void	DodeliDamageISilu()
	{
		int		nasumicni_broj = Random.Range(0, 2);

		// Adds 2000 upward and ±1000 sideways as VelocityChange, so the ragdoll's speed changes by
		// these amounts regardless of its mass.
		Vector3	nova_brzina = new Vector3(0f, 2000f, 0f);
		if (nasumicni_broj == 0)
		{
			nova_brzina.x = 1000f;
		}
		else
		{
			nova_brzina.x = -1000f;
		}
		Ragdoll.rigidbody.AddForce(nova_brzina, ForceMode.VelocityChange);
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
	}

	private bool		NadjiOdgovarajuciIndeks()
	{
		indeks++;
		if (indeks == nizMunicije.Length)
		{
			indeks = 0;
		}
		int		i = indeks;
		int		counter = 0;
		// Walks forward from the slot after the last one used, wrapping to 0, until it finds an
		// inactive slot. For example, with 3 slots, indeks 0 and slots 1 and 2 active, it checks
		// 1, 2 and then 0, and returns slot 0. If counter reaches Length, every slot is active.
		while (nizMunicije[i].gameObject.activeInHierarchy && counter < nizMunicije.Length)
		{
			counter++;
			i++;
			if (i == nizMunicije.Length)
			{
				i = 0;
			}
		}
		if (daLiPostojiMaxbrojAktivnih)
		{
			if (counter != nizMunicije.Length)
			{
				indeks = i;
				return (true);
			}
			else
			{
				return (false);
			}
		}
		else
		{
			indeks = i;
			return (true);
		}
	}
}
