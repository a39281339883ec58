/*
 * Pressing the mouse on dugme_Fart plays Bounce4. If a pool slot is free and the biohazard sign is
 * hidden, the press activates one object under pater_familias, plays a sound and reports progress
 * to Misije_Glavna. Each press that finds a free slot counts toward broj_za_biohazard. The press
 * after the limit shows Znak_BioHazard, and launches stay blocked while the sign is active;
 * OnEnable hides it and resets the count.
 */
using UnityEngine;

public class KontrolerFart : MonoBehaviour {
	
	public Transform dugme_Fart;
	public GameObject Misije_Glavna;
	public Transform pater_familias;
	public int r_b_oruzja = 119;
	public int broj_za_biohazard = 14;
	public Transform[] nizMunicije;
	private Vector3 pozicija_na_kojoj_se_stvaraju = new Vector3(0f, 0f, 0f);
	private Transform temp_transform;
	private int indeks = -1;
	private bool daLiPostojiMaxbrojAktivnih = true;
	private Transform transform_koji_se_animira;
	private bool pustena_animacija_dugmeta;
	private int rb_za_biohazard;
	public GameObject Znak_BioHazard;
	public bool zvuk_prdeza;
	public GameObject	Kontroler_zvuka;
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform == dugme_Fart)
				{
					// Remembers the pressed button, so the release is checked against the same
					// one.
					temp_transform = dugme_Fart;
					KlikNaDoleDugmeFart();
				}
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			// Bounce4 replays on any release that follows a press on the button, even if the
			// pointer has moved off it.
			if (pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.animation["Bounce4"].time = 0f;
				transform_koji_se_animira.animation.Play("Bounce4");
				pustena_animacija_dugmeta = false;
			}
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform == temp_transform)
				{
					if (hit.transform == dugme_Fart)
					{
						KlikNaDugmeFart();
					}
				}
			}
		}
	}
	
	void	KlikNaDoleDugmeFart()
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme_Fart;
		transform_koji_se_animira.animation["Bounce4"].time = 0f;
		transform_koji_se_animira.animation.Play("Bounce4");
		// ProveriBioHazard runs only when a free slot exists, so presses made while the pool is
		// full do not count toward the sign.
		if (NadjiOdgovarajuciIndeks() && ProveriBioHazard())
		{
			UbaciUScenu();
		}
	}
	
	void	KlikNaDugmeFart()
	{
		
	}
	
	bool	ProveriBioHazard()
	{
		// With broj_za_biohazard at 14, presses 1 to 14 launch. The 15th press shows the sign,
		// resets the count and returns false.
		rb_za_biohazard++;
		if (rb_za_biohazard > broj_za_biohazard)
		{
			rb_za_biohazard = 0;
			Znak_BioHazard.SetActive(true);
		}
		if (Znak_BioHazard.activeInHierarchy)
		{
			return (false);
		}
		else
		{
			return (true);
		}
	}
	
	void OnEnable()
	{
		Znak_BioHazard.SetActive(false);
		rb_za_biohazard = 0;
	}
	
	void	UbaciUScenu()
	{
		nizMunicije [indeks].parent = pater_familias;
		// pozicija_na_kojoj_se_stvaraju is set only by its initializer, so objects appear at the
		// world origin.
		nizMunicije [indeks].transform.position = pozicija_na_kojoj_se_stvaraju;
		nizMunicije [indeks].gameObject.SetActive (true);
		if (zvuk_prdeza && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Puca", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
		// Reports one unit of mission progress; the receiver is optional.
		this.Misije_Glavna.SendMessage("Misija_I_rb_52", 1, SendMessageOptions.DontRequireReceiver);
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
