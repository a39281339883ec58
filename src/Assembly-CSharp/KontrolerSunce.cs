/*
 * Turns a sun sprite toward the ragdoll every frame and, while firing is allowed, launches pooled
 * projectiles from it at fire_rate intervals. OnEnable finds the ragdoll through tatko and
 * disables firing, so nothing fires before Svitanje. Svitanje forwards the same message to Mrak,
 * blocks firing, then allows it again after one second. Sumrak forwards its message and blocks
 * firing until the next Svitanje.
 */
using UnityEngine;
using System.Collections;

public class KontrolerSunce : MonoBehaviour 
{
	Transform Ragdoll;
	public Transform tatko;
	
	
	private bool dozvoljeno_pucanje;
	
	public float fire_rate = 1f;
	private float inicijalni_ugao;
	public Transform Sunce_sprajt;
	
	private float vreme=0;
	public Transform transform_za_polozaj_metka;
	public Transform[] nizMunicije;
	
	private int indeks=-1;
	private bool daLiPostojiMaxbrojAktivnih=true;
	private Vector3 impuls_zametak=new Vector3(0f,0f,0f);
	public float koef_impulsa = 10f;
	private float ugaoparametar;
	public bool randomizovan_ugao_ispaljivanja_metka;
	public float random_ugla_pucanja_metka=5f;
	public GameObject Mrak;
	
	public bool zvuk_tschew;
	public GameObject Kontroler_zvuka;
	
	public int r_b_oruzja=106;
	
	void OnEnable()
	{
		dozvoljeno_pucanje=false;
		// tatko must carry KontrolerDefaultZaNalazenjeRagdolla; Nanisani reads Ragdoll from then
		// on.
		Ragdoll=tatko.GetComponent<KontrolerDefaultZaNalazenjeRagdolla>().Ragdoll;
		Nanisani();
	}
	
	void Vrati_fja()
	{
		// Puts the parent object back under tatko, moves it to (200, 200) and sends it
		// Iskljuci_Se.
		transform.parent.parent=tatko;
		transform.parent.position=new Vector3(200,200f,0f);
		transform.parent.SendMessage("Iskljuci_Se");
	}
	
	void Nanisani()
	{
		float ugao=57.3f*Mathf.Atan2(transform.position.y-Ragdoll.transform.position.y,transform.position.x-Ragdoll.transform.position.x)+inicijalni_ugao;
		Sunce_sprajt.transform.rotation=Quaternion.AngleAxis(ugao,Vector3.forward);
	}
	
	void Update () 
	{
		Nanisani();
		if(dozvoljeno_pucanje)
		{
			// The free-slot search runs before the timer check, so indeks advances every frame
			// even between shots.
			if(NadjiOdgovarajuciIndeks())
			{
				if(vreme<Time.time)
				{
					vreme=Time.time+fire_rate;
					Pucaj();
				}
			}
		}
	}
	
	void Pucaj()
	{
		// The projectile is moved under this object's grandparent, so it is not carried by the sun
		// itself.
		nizMunicije[indeks].transform.parent=transform.parent.parent;
		nizMunicije[indeks].transform.position=transform_za_polozaj_metka.transform.position;
		float ugao_random=0f;
		if(randomizovan_ugao_ispaljivanja_metka)
		{
			ugao_random=Random.Range(-random_ugla_pucanja_metka,random_ugla_pucanja_metka);
		}
		// ugaoparametar stays at its default of 0 here, so the impulse points opposite the
		// sprite's z angle plus any spread. For example, z = 0 with koef_impulsa 10 gives (-10,
		// 0).
		impuls_zametak.x=-koef_impulsa*Mathf.Cos((Sunce_sprajt.transform.rotation.eulerAngles.z-ugaoparametar+ugao_random)*0.0175f);
		impuls_zametak.y=-koef_impulsa*Mathf.Sin((Sunce_sprajt.transform.rotation.eulerAngles.z-ugaoparametar+ugao_random)*0.0175f);
		
		nizMunicije[indeks].gameObject.SetActive(true);	
		nizMunicije[indeks].rigidbody.AddForce(impuls_zametak,ForceMode.Impulse);
		
		if(zvuk_tschew&&EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Puca",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	bool NadjiOdgovarajuciIndeks()
	{
		indeks++;
		if(indeks==nizMunicije.Length)
		{
			indeks=0;
		}
		int i=indeks;
		int brojac_aktivnih_objekata=0;
		while(nizMunicije[i].gameObject.activeInHierarchy&&brojac_aktivnih_objekata<nizMunicije.Length)
		{
			brojac_aktivnih_objekata++;
			i++;
			if(i==nizMunicije.Length)
			{
				i=0;	
			}
		}
		if(daLiPostojiMaxbrojAktivnih)
		{
			if(brojac_aktivnih_objekata!=nizMunicije.Length)
			{
				indeks=i;
				return true;
			}
			else 
			{
				return false;
			}
		}
		else
		{
			indeks=i;
			return true;
		}
	}
	
	/// <summary>
	/// Calling it again restarts the one-second wait instead of stacking a second one.
	/// </summary>
	public void  Svitanje()
	{
		Mrak.SendMessage("Svitanje");
		dozvoljeno_pucanje=false;
		StopCoroutine("CekajIDozvoli");
		StartCoroutine("CekajIDozvoli");
	}
	
	IEnumerator CekajIDozvoli()
	{
		yield return new WaitForSeconds(1);
		dozvoljeno_pucanje=true;
	}	
	
	public void Sumrak()
	{
		Mrak.SendMessage("Sumrak");
		dozvoljeno_pucanje=false;
	}
}
