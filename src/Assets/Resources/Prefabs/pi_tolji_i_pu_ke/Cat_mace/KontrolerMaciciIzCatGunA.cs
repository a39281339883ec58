using UnityEngine;
using System.Collections;

public class KontrolerMaciciIzCatGunA : MonoBehaviour
{
	public GameObject KontrolerHealth;
	public int r_b_oruzja = 5;
	public Transform tatko;
	public int koeficijentsile = 100;
	private bool kolizija;
	
	public bool vise_kolajdera;
	private Collider[] nizKolajdera;
	
	
	public bool bool_ekseri;
	public GameObject zakacaljkaZaLika;
	public GameObject zakacaljkaZaOstalo;
	public GameObject MaceDokLeti;
	public GameObject TtrailRenderer;
	
	public bool zvuk_mjaukanja;
	public AudioSource ZvukMjaukanja;
	
	void OnEnable()
	{
		if(!bool_ekseri)
		{
		kolizija = false;
		gameObject.rigidbody.isKinematic = false;	//ako ostane kinematic moze da nestane kad se pozicionira objekat na hendzeru i kolajder mu se rucno desava, a i zatvori oci
		
		if(!vise_kolajdera)
		{
		transform.collider.enabled = true;			//da bi opet bilo moguce ubrajati kolizije
		}
		else
		{
			nizKolajdera = GetComponents<BoxCollider>() as Collider[]; // ili moze i <Collider>()
			for(int i = 0; i<nizKolajdera.Length;++i)
			{
				nizKolajdera[i].enabled = true;
			}
		}
		
		if(zvuk_mjaukanja&&EkranSettings.zvuk){ZvukMjaukanja.Play();}
		}
	}
	

	
	void Update () 
	{
		
	}
	
	void OnCollisionEnter(Collision o)
	{
		if(!kolizija)
		{
			kolizija = true;		//radi pravog objekta da ne pogodi view atatchment i da mu se zblokiraju obe kombinacije
			
			AktivirajKolajdere(false); //ovo je da bi se gasio kolisionbox jer on okida sa blizu
			gameObject.rigidbody.isKinematic = true;
			zakacaljkaZaLika.SetActive(true);
			MaceDokLeti.SetActive(false);
			TtrailRenderer.SetActive(false);
			
			
			if(o.gameObject.CompareTag("lutka"))
			{	
				gameObject.transform.parent = o.transform;
				KontrolerHealth.SendMessage("Damage",r_b_oruzja); 
				o.rigidbody.AddForce(koeficijentsile*(o.transform.position - transform.position), ForceMode.Impulse);
			}
			else if(o.gameObject.CompareTag("oruzje"))
			{
				o.rigidbody.AddForce(koeficijentsile*(o.transform.position - transform.position), ForceMode.Impulse);
			}
			StartCoroutine("SkloniIliUnisti");
		}
	}
	void OnCollisionExit(Collision o)
	{
		
	}
		
	IEnumerator SkloniIliUnisti()
	{
		int i = 0;
		while(i<10)
		{
			yield return new WaitForSeconds(0.2f);
			i++;
		}
	

		yield return new WaitForSeconds(5f);
		if(kolizija)
		{
			gameObject.rigidbody.isKinematic = false;
			transform.parent = tatko;
			AktivirajKolajdere(true);
			gameObject.SetActive(false);
		}
	}

	public void SkloniIliUnistiFja()
	{
		StopCoroutine("SkloniIliUnisti");
		if(!gameObject.rigidbody.isKinematic) //ovo znaci da se vrsila metoda
		{
			AktivirajKolajdere(false);
        	gameObject.rigidbody.isKinematic = true;
		}
		Destroy(gameObject);
	
	}
	
	private void AktivirajKolajdere(bool trueilifalse)
	{
		if(!vise_kolajdera)
        {transform.collider.enabled = trueilifalse;}
        else
        {
            for(int i = 0;i<nizKolajdera.Length;++i)
            {
                nizKolajdera[i].enabled = trueilifalse;
            }
        }
	}
}
