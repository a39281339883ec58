/*
 * Shows one randomly chosen model from niz_metaka on a projectile and reacts only to its first
 * collision. A hit on a "lutka"-tagged object sends Damage. The shown model then breaks into
 * falling child pieces before the object is destroyed. Start picks the index random once. The
 * shown model, the collider offset and the pieces freed later all reuse that same index. The
 * kolizija flag, cleared in OnEnable, makes only the first contact count.
 */
using UnityEngine;
using System.Collections;

public class KontrolerMetkaZaBlunderBuss : MonoBehaviour
{
	public GameObject KontrolerHealth;
	public int r_b_oruzja = 2;
	
	public bool bool_eksplozivna_sila;
	public float eksplozija;
	public float odozdo = 5f;
	public float radijus;
	public float koeficijent= 5f;
	
	public bool bool_partikli_za_metak;
	public GameObject pref_partikli_za_metak_u_patos;
	private GameObject partikli_za_metak;
	
	public bool bool_partikli_udarac_u_lika;
	public GameObject pref_partikli_za_metak_u_lika;
	private GameObject partikli_za_metak_u_lika;
	
	public GameObject[] niz_metaka;
	
	public bool bool_rotiraj_u_pravcu_kretanja;
	
	private int random;
	private Vector3[] pozicije_kolajdera_na_kraju = new Vector3[]{new Vector3(0.51f,0,0),new Vector3(-3.75f,0,0)
		,new Vector3(-2.61f,0,0),new Vector3(-3.31f,0,0),new Vector3(-5.41f,0,0),new Vector3(-2.86f,0,0)
		,new Vector3(-4.4f,0,0),new Vector3(-1.22f,0,0),new Vector3(-4.71f,0,0),new Vector3(-2.22f,0,0)};
	private SphereCollider[] kol;
	
	
	private bool kolizija;
	
	public float koeficijent_sile_za_lutku = 2f;
	
	private bool bool_pogodak;
	
	public bool bool_eksplozija_udara;
	public Transform eksplozija1;
	
	public GameObject Misije_Glavna;
	
	public bool bool_rucno_pozicioniraj_partikle;
	public Transform obj_pozicija_za_partikle;
	

	void Update() 
	{	
		if(bool_rotiraj_u_pravcu_kretanja)
		{
			// Atan2 of the velocity gives the heading in radians, and 57.3 turns it into degrees.
			// For example, velocity (1,1) gives 45°, so the object faces along its flight in the
			// XY plane.
			float theta = 57.3f*Mathf.Atan2(rigidbody.velocity.y,rigidbody.velocity.x);
			transform.rotation = Quaternion.AngleAxis(theta,Vector3.forward);
		}
	}
	
	void Start()
	{
		random = Random.Range(0,niz_metaka.Length);
		for(int i = 0;i<niz_metaka.Length;++i)
		{
			niz_metaka[i].SetActive(false);
		}
		niz_metaka[random].SetActive(true);
		// Only the first SphereCollider found is moved. Its center comes from the table entry with
		// the same index as the model that is shown.
		kol = GetComponents<SphereCollider>() as SphereCollider[]; // moze ovako ili GetComponents<Collider>
		kol[0].center = pozicije_kolajdera_na_kraju[random];
	}
	
	void OnEnable()
	{
		kolizija = false;
	}
	
	void OnCollisionEnter(Collision o)
	{
		if(!kolizija)
		{
			// Set first so that later contacts during the same life skip this whole block. Mass
			// stays at 0.1 after the first hit.
			kolizija = true;
			gameObject.rigidbody.mass = 0.1f;
			bool_pogodak = false;
			
			if(o.gameObject.CompareTag("lutka")){bool_pogodak = true;}
			
			if(bool_pogodak)
			{	
				KontrolerHealth.SendMessage("Damage",r_b_oruzja); 
				
				// The mission message goes out only when the model at index 7 is the one shown.
				// DontRequireReceiver stops a missing handler from logging an error.
				if(niz_metaka[7].activeInHierarchy)
				{
					Misije_Glavna.SendMessage("Misija_I_rb_47",1,SendMessageOptions.DontRequireReceiver);
				}
				
			}
				
			StartCoroutine("SacekajSekundPaUnistiObjekat");
		}
	}
	IEnumerator SacekajSekundPaUnistiObjekat()
	{
		// The object lives 2 seconds after the hit: 1.5 seconds before the pieces are freed, then
		// 0.5 more before Destroy.
		yield return new WaitForSeconds(1.5f);
		Odvoji_Slova();
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
	
	void Odvoji_Slova()
	{
		// Only the children of the shown model are changed. Turning gravity on and kinematic off
		// lets them fall, and their colliders are enabled afterwards.
		niz_metaka[random].GetComponent<DestroyObjectTimed>().enabled = true;
		for(int i = 0;i<niz_metaka[random].transform.childCount;++i)
		{
			niz_metaka[random].transform.GetChild(i).rigidbody.useGravity = true;
			niz_metaka[random].transform.GetChild(i).rigidbody.isKinematic = false;
		}
		for(int i = 0;i<niz_metaka[random].transform.childCount;++i)
		{
			niz_metaka[random].transform.GetChild(i).collider.enabled = true;
		}
	}
	
	void OnCollisionExit(Collision o)
	{
		
	}
	
	IEnumerator testttt()
	{
		yield return new WaitForSeconds(0.02f);
		Destroy(gameObject);
	}
	
	void AktivirajPartikleZaEksploziju()
	{
	}
	
}
