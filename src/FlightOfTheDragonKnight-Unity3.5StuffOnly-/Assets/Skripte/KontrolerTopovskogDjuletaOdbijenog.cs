using UnityEngine;
using System.Collections;

public class KontrolerTopovskogDjuletaOdbijenog : MonoBehaviour  {
	
	public	GameObject		KontrolerHealth;
	
	public	bool		bool_eksplozivna_sila;	// 	ako je true onda imaj eksplozivnu silu
	public 	float		eksplozija; // 				vrednost eksplozije
	public 	float		radijus; // 				   radijus oko kretanja drveta
	
	public	bool	bool_partikli_za_metak;		//	Ako je true, ispali partikle na udarac metka u nesto
	public	GameObject		pref_partikli_za_metak_u_patos;
	private	GameObject		partikli_za_metak;			// privatna referenca za stvaranje u zeljeno vreme

	public	bool		bool_partikli_udarac_u_lika;	// 	Ako kolizija ne bude sa likom, ne puni Damage i ne ispucava se 
	public	GameObject		pref_partikli_za_metak_u_lika;
	private	GameObject		partikli_za_metak_u_lika;			// privatna varijabla za referencu
	
	public	bool		bool_rotiraj_u_pravcu_kretanja;	// Ako je ovaj bool true, foru u update se rotira objekat u pravcu komponente brzine
	public	float		offset_ugao;

	private bool					kolizija;
	private	float					mali_random;				// stvara "random osecaj" na novoformiranom metku
	private	bool					bool_pogodak;
	
	
	public	bool		bool_eksplozija_udara;		// 	Ako je true, nastaje efekat eksplozije na uticaj u nesto
	public	PoolBoy	BazenEksplozije;			// Povezati eksplozije
	
	public	bool	bool_bazuka;
	
	public	bool	bool_rucno_pozicioniraj_partikle; // Za postavku partikla na novi deo, recimo na vrh strele, else postavi partikle u /tacka/
	public	Transform	obj_pozicija_za_partikle;	// objekat koji je gde se tacno stavljaju partikli ukoliko je bool_rucno... true
	
	
	// ZVUK EKSPLOZIJE NA UDARAC
	public	bool	zvuk_eksplozije_udarca;
	public	GameObject		Kontroler_zvuka;
	
	public	int		r_b_oruzja = 2;
	private	Vector3		smer_sile = new Vector3(0,0,0);
	public	float 	odozdo = 5;	// y -odozdo
	public	float 	koeficijent = 5;
	private	float	granica_random = 5;	// od do toliko se random postavi na y
	
	private	Vector3		brzina = new Vector3(0,0,0);
	public  float	koeficijent_sile_za_lutku = 2;
	
	void Update()
	{
		if(bool_rotiraj_u_pravcu_kretanja)
		{
   		   float	ugao  = 57.3f * Mathf.Atan2(rigidbody.velocity.y, rigidbody.velocity.x) + offset_ugao;    	
    	   transform.rotation = Quaternion.AngleAxis(ugao, Vector3.forward);
		}
	}
	
	
	void	Start () 
	{
	}
	
	void OnEnable()
	{
		kolizija = true;
		StartCoroutine("CekajPaOmoguciKoliziju");
	}
	
	IEnumerator	CekajPaOmoguciKoliziju()
	{
		yield return new WaitForSeconds(0.5f);
		kolizija = false;
	}
	
	void	OnCollisionEnter(Collision o)
	{
		if(!kolizija) 
		{
			kolizija = true;
			brzina = gameObject.rigidbody.velocity;
			gameObject.rigidbody.velocity = Vector3.zero;
						
			bool_pogodak = false;
			if(o.gameObject.CompareTag("lutka"))
			{
				bool_pogodak = true;
			}
			
			if(bool_eksplozivna_sila)
			{
				if(!bool_pogodak || bool_bazuka)
				{
					Collider[]	colliders2 = Physics.OverlapSphere(transform.position, radijus);
					foreach (Collider c2 in colliders2)
					{
						if(c2.rigidbody)
						{
		    				mali_random = Random.Range(-granica_random, granica_random);
		
							smer_sile.x = c2.transform.position.x - (transform.position.x) + mali_random;
							smer_sile.y = odozdo - c2.transform.position.y + mali_random;
							smer_sile.z = 0;
		
							c2.rigidbody.AddForce( koeficijent * smer_sile, ForceMode.Impulse);
						}
					}
				}
			}
			
			if(bool_pogodak)
			{
				//	Bazuka prevrce tudja sa drugim efektom nego na udarac
				if(!bool_bazuka)
				{
					o.rigidbody.AddForce( koeficijent_sile_za_lutku * brzina, ForceMode.Impulse);	
				}
				KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				
				if(bool_partikli_udarac_u_lika)
				{
					partikli_za_metak_u_lika = Instantiate(pref_partikli_za_metak_u_lika) as GameObject;
					partikli_za_metak_u_lika.transform.position = transform.position;
					partikli_za_metak_u_lika.SetActive(true);
				}
				
			}
			else
			{
				if(bool_partikli_za_metak)
				{
					partikli_za_metak = Instantiate(pref_partikli_za_metak_u_patos) as GameObject;
					partikli_za_metak.transform.position = transform.position;
					partikli_za_metak.SetActive(true);
				}
			}
			
			if(bool_eksplozija_udara)
			{
				AktivirajPartikleZaEksploziju();
			}
			
			if(zvuk_eksplozije_udarca && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
			
			
			Destroy(gameObject);
		}
	}
	
	void	OnCollisionExit(Collision o)
	{
	}
	
	IEnumerator	testttt()
	{
		yield return new WaitForSeconds(0.02f);
		Destroy(gameObject);
	}
	
	void	AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}

}
