/*
 * Runs a repeating punch and handles hits. From OnEnable, Ciklus runs every vremeCiklusa seconds
 * and restarts the glove animation until OnDisable cancels it. The first contact with an object
 * tagged lutka sends Damage to KontrolerHealth and pushes that body away with an impulse. That hit
 * then blocks further damage until Dozvoli or a re-enable sets dozvolaZaDamage again.
 */
using UnityEngine;

public class KontrolerBokserskaRukavica : MonoBehaviour 
{
	public GameObject KontrolerHealth;
	
	private int indexCiklusa;
	private int brciklusaZaDruguAnimaciju = 5;
	private int brciklusaZaTrecuAnimaciju = 10;
	public int r_b_oruzja = 3;
	
	public bool ekplozija_pri_udaru;
	public PoolBoy Bazen_Partikli;
	public Transform pozicija_udarca;
	public float vremeCiklusa = 1;

	
	public bool zvuk_kukavica;
	public bool zvuk_udarac;
	public GameObject Kontroler_zvuka;

	
	
	private float koeficijent_impulsa = 10000f;
	private Vector3 sila = new Vector3(0f, 0f, 0f);
	
	private bool dozvolaZaDamage = true;
	/// <summary>
	/// Every branch plays the same clip. indexCiklusa counts 0 through 10 and wraps after 10, so
	/// one full count spans 11 calls.
	/// </summary>
	void Ciklus()
	{
		animation.Stop();
		if(indexCiklusa == brciklusaZaDruguAnimaciju)
		{
			animation.Play("BokserskaRukavica");
			if(zvuk_kukavica && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Kukavica", SendMessageOptions.DontRequireReceiver );
			}
		}
		else if(indexCiklusa == brciklusaZaTrecuAnimaciju)
		{
			animation.Play("BokserskaRukavica");	
			if(zvuk_kukavica && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Kukavica", SendMessageOptions.DontRequireReceiver );
			}
		}
		else
		{
			animation.Play("BokserskaRukavica");
			if(zvuk_kukavica && EkranSettings.zvuk)
			{
				Kontroler_zvuka.SendMessage("Kukavica", SendMessageOptions.DontRequireReceiver );
			}
		}
		indexCiklusa++;
		if(indexCiklusa > brciklusaZaTrecuAnimaciju)
		{indexCiklusa = 0;}
	}
	
	void OnEnable()
	{
		// The first call comes at once. vremeCiklusa is read only here, so a new interval takes
		// effect on the next enable.
		InvokeRepeating("Ciklus", 0, vremeCiklusa);
		dozvolaZaDamage = true;
	}
	
	void OnDisable()
	{
		CancelInvoke();
	}
	
	
	void OnCollisionEnter(Collision o)
	{
		if(dozvolaZaDamage && o.gameObject.CompareTag("lutka"))
		{
			dozvolaZaDamage = false;
			DodeliDamage();
			DodeliSilu(o.rigidbody);
			
			if(ekplozija_pri_udaru)
			{
				AktivirajPartikle(pozicija_udarca.position);	
			}
		}
		else
		{
			
		}		
	}
	
	

	private void AktivirajPartikle(Vector3 pozicija)
	{
		Bazen_Partikli.Aktiviraj(pozicija);
	}
	
	public void Dozvoli()
	{
		dozvolaZaDamage = true;
	}
	
	private void DodeliSilu(Rigidbody r)
	{
		// The force points from the glove to the hit body at magnitude 10000. For example, a body
		// directly to the right gets (10000, 0, 0) at any distance.
		sila = koeficijent_impulsa * (r.transform.position - transform.position).normalized;	
		r.AddForce(sila, ForceMode.Impulse);
	}
	private void DodeliDamage()
	{
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
		
		if(zvuk_udarac && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Ubod", r_b_oruzja, SendMessageOptions.DontRequireReceiver );
		}
	}
}
