/*
 * Throws the object at a ragdoll target on a repeating timer, hurting it through KontrolerHealth,
 * and parks it once the cycles run out. Start reads the target from the KontrolerSamoPostavi on
 * tatko, OnEnable resets the counters, and each Ciklus aims with Nanisani and throws with Ispali.
 * Any hit stops the object by making it kinematic and pulls it back inside the Podesavanja screen
 * bounds.
 */
using UnityEngine;
using System.Collections;

public class KontrolerShurikeni : MonoBehaviour {
	
	public	Transform		RagdollMeta;
	public	GameObject	KontrolerHealth;
	
	private	float		vremeCekanjaPrePucnja = 3f;
	private	int				brojciklusa;
	private	int				max_br_ciklusa = 3;
	public	Transform		tatko;
	private	Vector3			pozicijaReset = new Vector3(200f,200f,0);
	
	public	int				r_b_oruzja = 2;	// damage shurikena
	
	private	bool			dozvolazadamage = true;
	
	private	bool			prviput = true;
	private	Vector3			smerPaljbe = new Vector3(0,0,0);
	
	private	float			koeficijentSile = 200f;
	
	private	GameObject		udaracunesto;
	
	public	bool		emituj_partikle_na_udar_u_lika; // ako kolizija ne bude sa likom, ne puni Damage i ne ispucava se
	public	PoolBoy		Eksplozije_Partikli;
	
	// ZVUK PUCANJA I KONTROLER ZA NJ
	public	bool	zvuk_bacanja;	// bacanje na lika
	public	GameObject		Kontroler_zvuka;
	
	void	Start () 
	{
		RagdollMeta = ((KontrolerSamoPostavi) tatko.GetComponent(typeof(KontrolerSamoPostavi))).Ragdoll;
	}
	
	void OnEnable()
	{
		brojciklusa = 0;
		dozvolazadamage = true;
		rigidbody.isKinematic = true;
		
		// The timer is scheduled only on the first enable, so later re-enables reset the counter
		// without adding a second schedule.
		if(prviput)
		{
			prviput = false;
			InvokeRepeating("Ciklus", vremeCekanjaPrePucnja, vremeCekanjaPrePucnja);
		}
	}
	
	IEnumerator	Krug()
	{
		yield return new WaitForSeconds(3f);
	}
	
	void	Update()
	{
	}
	
	void	Ciklus ()
	{
		// The check comes before the increment, so with max_br_ciklusa 3, calls one to four throw
		// (count 1 to 4) and the fifth call, seeing 4, parks the object.
		if(brojciklusa > max_br_ciklusa)
		{
			IskljuciIresetuj();
		}
		else
		{
			brojciklusa ++;
			Nanisani();
			Ispali();
		}
	}
	
	void 	Nanisani()
	{
		smerPaljbe = RagdollMeta.transform.position - transform.position;
		smerPaljbe = smerPaljbe.normalized;
	}
	
	void	Ispali()
	{
		dozvolazadamage= true;
		rigidbody.isKinematic = false;
		// VelocityChange ignores mass, so the unit direction times 200 adds 200 units per second
		// toward the target.
		rigidbody.AddForce(koeficijentSile * smerPaljbe, ForceMode.VelocityChange);
		
		// Zvuk bacanja
		if(zvuk_bacanja && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Bacanje",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void	Zaustavi()
	{
		rigidbody.isKinematic = true;
		DalJeUSobi();
	}
	
	
	void 	IskljuciIresetuj()
	{
		transform.parent = tatko;
		transform.position = pozicijaReset;
		gameObject.SetActive(false);
	}
	
	void	OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("lutka"))
		{
			Zaustavi();
			// The flag is set back to true only on enable and on each throw, so one throw deals
			// damage once even if it touches the ragdoll again.
			if(dozvolazadamage)
			{
				dozvolazadamage = false;
				KontrolerHealth.SendMessage("Damage",r_b_oruzja);
			
				if(emituj_partikle_na_udar_u_lika)
					AktivirajEksploziju(transform.position);
			}
			
			// Zvuk pri udaru u lika
			if(zvuk_bacanja && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Ubod",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			// A repeat hit on the same non-ragdoll object only clamps the position; a new object
			// is remembered and stops the throw.
			if(col.gameObject == udaracunesto)
			{
				DalJeUSobi();
			}
			else
			{
				udaracunesto = col.gameObject;
				Zaustavi();
			}
		}
	}
	
	public void AktivirajEksploziju(Vector3 poz)
	{
		Eksplozije_Partikli.Aktiviraj(poz);
	}
	
	public	void	DalJeUSobi()
	{
		if (transform.position.y > Podesavanja.gornjeDesnoCose.y)
			transform.position = new Vector3( transform.position.x, Podesavanja.gornjeDesnoCose.y - 5f, 0);

		if (transform.position.x > Podesavanja.gornjeDesnoCose.x)
			transform.position = new Vector3( Podesavanja.gornjeDesnoCose.x - 5f, transform.position.y, 0);

		if (transform.position.y < Podesavanja.donjeLevoCose.y + 3f)
			transform.position = new Vector3( transform.position.x, Podesavanja.donjeLevoCose.y + 7f, 0);

		if (transform.position.x < Podesavanja.donjeLevoCose.x)
			transform.position = new Vector3( Podesavanja.donjeLevoCose.x + 5f, transform.position.y, 0);
	}
}
