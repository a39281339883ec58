/*
 * Places pooled projectiles where the player clicks. A left click counts when
 * Podesavanja.dozvoljenklik allows it and the ray hits kolajderZaPucanje or a lutka-tagged object.
 * The click becomes a world point with z = 0. The next inactive entry of nizMunicije is then
 * chosen in round-robin order and activated there under paterFamilias. By default its rotation
 * follows the line from Ragdoll to the click.
 */
using UnityEngine;

public class KontrolerSamoPostaviRaketa : MonoBehaviour {
	public Transform kolajderZaPucanje;
	public Transform paterFamilias; //za pakovanje u globalni objekat
	public Transform [] nizMunicije;
	public Transform Ragdoll;
	private Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
	
	private int indeks = -1;
	private bool daLiPostojiMaxbrojAktivnih = true;
	public int r_b_oruzja;
	public bool pomeri_ga_daleko_zbog_traila;
	public bool postavlja_samo_po_x;
	public float pozicija_po_y;
		
	public GameObject pater_od_obicnog_buzdovana;
	public float inicijalna_rotacija=90f;
	public bool inicijalno_rotiraj=true;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				if (hit.transform == kolajderZaPucanje || hit.transform.gameObject.CompareTag("lutka")) 
				{
					pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					pozicijaklika.z = 0f;
					
					
					if(NadjiOdgovarajuciIndeks())
					{
						UbaciUScenu();
					}
				}
			}
		}
	}
	
	private void UbaciUScenu()
	{
		nizMunicije[indeks].transform.parent = paterFamilias;

		if (inicijalno_rotiraj) {
			// 57.3 converts radians to degrees. For example, a click straight above Ragdoll gives
			// Atan2 = π/2, about 90°, and adding the default 90 gives 180.
			float ugaoRotacije = 57.3f * (Mathf.Atan2 (pozicijaklika.y - Ragdoll.position.y, (pozicijaklika.x - Ragdoll.position.x))) + inicijalna_rotacija;
			nizMunicije [indeks].transform.rotation = Quaternion.AngleAxis (ugaoRotacije, Vector3.forward);
		} else {
			nizMunicije [indeks].transform.rotation = Quaternion.identity;
		}

		if(pomeri_ga_daleko_zbog_traila)
			{nizMunicije[indeks].transform.position = pozicijaklika - 100f*Ragdoll.position;}

		if(postavlja_samo_po_x)
		{
			pozicijaklika.y = pozicija_po_y;
		}
		
		nizMunicije[indeks].transform.position = pozicijaklika;
		nizMunicije[indeks].gameObject.SetActive(true);

		
		// Weapons 27 and 209 also notify paterFamilias. Weapon 209 additionally sends Vrati when
		// pater_od_obicnog_buzdovana still has children.
		if(r_b_oruzja == 27 || r_b_oruzja == 209)
		{
			paterFamilias.gameObject.SendMessage("Aktiviran");

			if(r_b_oruzja == 209 && pater_od_obicnog_buzdovana.transform.childCount != 0)
			{
				pater_od_obicnog_buzdovana.SendMessage("Vrati");
			}
		}
	}
	
	/// <summary>
	/// The parameter hides the Ragdoll field, so only each projectile's KontrolerShurikeni target
	/// changes, not the aiming origin. Every element needs that component.
	/// </summary>
	public void PrijaviRagdoll(Transform Ragdoll)
	{
		for(int i=0; i<nizMunicije.Length; i++)
		{
			nizMunicije[i].gameObject.GetComponent<KontrolerShurikeni>().RagdollMeta = Ragdoll;
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Advances indeks with wrap-around, then scans forward past active slots, counting them in
	/// brojac. With three slots, a previous indeks of 0, slot 1 active and slot 2 free, the scan
	/// starts at 1 and stops at 2, which is returned.
	/// </summary>
	private bool NadjiOdgovarajuciIndeks()
	{
		indeks++;
		
		if (indeks == nizMunicije.Length) 
		{
			indeks = 0;
		}
		
		int i = indeks;
		int brojac = 0;
			
		while(nizMunicije[i].gameObject.activeInHierarchy && brojac < nizMunicije.Length)
		{
			brojac++;
			i++;
			if(i == nizMunicije.Length)
			{
				i = 0;
			}
		}
		
		
		
		
		// Nothing in this class clears this flag, so a full pool (brojac equal to the length)
		// refuses the click. In that case indeks stays advanced.
		if(daLiPostojiMaxbrojAktivnih)
		{
			if(brojac != nizMunicije.Length)
			{
				indeks = i;
				return true;
			}
			else
			{
				return false;	
			}
		}
		else
		{
			indeks = i;
			return true;
		}
		
		

	}
}
