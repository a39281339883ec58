using UnityEngine;

public class KontrolerSamoPostavi : MonoBehaviour {

	public Transform kolajderZaPucanje;
	public Transform paterFamilias;
	public Transform[] nizMunicije;
	private Vector3 pozicijaklika=new Vector3(0,0,0);
	private int indeks=-1;                                       //posto smo ga ovde poceli sa -1
	private bool daLiPostojiMaxbrojAktivnih=true;

	public Transform Ragdoll;
	public int r_b_oruzja;

	public bool pomeri_ga_daleko_zbog_traila;
	public bool postavlja_samo_po_x;   //ovaj cim postavis po kliku postavice se po x i y zbog buzdovana i barela
	public float pozicija_po_y;

	public float inicijalna_rotacija=90;
	public bool inicijalno_rotiraj=true;

	public GameObject pater_od_obicnog_buzdovana;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik) {

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit) && hit.transform == kolajderZaPucanje)
			{				
				pozicijaklika = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				pozicijaklika.z = 0;
				if (NadjiOdgovarajuciIndeks ()) 
				{
					UbaciUScenu ();
				}
			}
		}
	}
		
	void UbaciUScenu ()            //posto ovde ne trebu ubacivanja elemenata u trail i sl.
	{
			nizMunicije [indeks].parent = paterFamilias;
		if (inicijalno_rotiraj) 
		{
			float rotationAngle11 = 57.3f * Mathf.Atan2 (pozicijaklika.y - Ragdoll.transform.position.y, pozicijaklika.x - Ragdoll.transform.position.x) + inicijalna_rotacija;
			nizMunicije [indeks].transform.rotation = Quaternion.AngleAxis (rotationAngle11, Vector3.forward);
		}
		else
		{
			nizMunicije [indeks].transform.rotation =Quaternion.identity;
				}
			if (pomeri_ga_daleko_zbog_traila)                      //najvaznije se trail po inicijalizaciji resetuje na poziciju ubacivanja- mora i kod samo postavi
			{
				nizMunicije [indeks].transform.position = pozicijaklika - 100 * Ragdoll.transform.position;
			}
		if (postavlja_samo_po_x) 
		{
			pozicijaklika.y=pozicija_po_y;
		}
			nizMunicije [indeks].transform.position = pozicijaklika;            //ovo mora posle jer zaboravi pomeri u inicijalizaciji
			nizMunicije [indeks].gameObject.SetActive (true);

		if (r_b_oruzja == 27 || r_b_oruzja == 209) //ova 27ica predstavlja shurikene
		{
			paterFamilias.gameObject.SendMessage ("Aktiviran");


		

			if(r_b_oruzja==209 && pater_od_obicnog_buzdovana.transform.childCount!=0)
			{
				pater_od_obicnog_buzdovana.SendMessage ("Vrati");
			}
		}
	
	}
	public void PrijaviRagdoll(Transform Ragdoll)
	{
		for(int j=0;j<nizMunicije.Length;j++)
		{
            nizMunicije [j].gameObject.GetComponent<KontrolerShurikeni> ().RagdollMeta = Ragdoll;
		}
	}
	
	
	
	
	
	
	bool NadjiOdgovarajuciIndeks()
	{
		
		indeks++;
		
		if(indeks==nizMunicije.Length)
		{
			indeks=0;
		}		
		int j=indeks;
		int brojac=0;
		while(nizMunicije[j].gameObject.activeInHierarchy && brojac<nizMunicije.Length)
		{
			brojac++;                  //da se ne bi pozvalo vise od toliko puta
			j++;
			if(j==nizMunicije.Length)
			{
				j=0;
			}
		}
		
		if(daLiPostojiMaxbrojAktivnih)
		{
			if(brojac!=nizMunicije.Length)
			{
				indeks=j;
				return true;
			}
			else
			{
				//nema sobe u municiji!!!
				return false;
			}
		}
		else
		{
			indeks=j;
			return true;
		}
		
	}
}
