/*
 * A pooled projectile that, on enable, finds KontrolerHealth by name, takes its active ragdoll as
 * the target and glides toward a point near a top corner of the screen. After 1.5 s it fires
 * itself toward where the ragdoll is at that moment. A hit on "lutka" spawns particles, asks
 * Kontroler_zvuka for a sound, sends Damage and returns the object to its pool; any other hit only
 * returns it. While it glides, odmaknise is true and the collider is off, so collisions are
 * ignored.
 */
using UnityEngine;
using System.Collections;

public class KontrolerNadjiGadjajNestani : MonoBehaviour {



	private float koeficijent=150.0f;
	private Transform Ragdoll;
	private Vector3 cilj=new Vector3(0,0,0);
	private float brzina=50.0f;


	public GameObject KontrolerHealth;
	public int r_b_oruzja=10;

	private bool odmaknise=false;


	public PoolBoy Partikli;

	public bool zvuk_stvaranja=false;

	public AudioSource ZvukStvaranja;

	public bool zvuk_udarca=false;

	public GameObject Kontroler_zvuka;


	void OnEnable()
	{
		rigidbody.velocity=Vector3.zero;
		collider.enabled=false;
		KontrolerHealth=GameObject.Find("KontrolerHealth");
		Ragdoll = KontrolerHealth.GetComponent<KontrolerHealth>().AktivnaLutka.transform;
		
		Vector3 opet=new Vector3(0,0,0);
		Vector3 sve=new Vector3(0,0,0);
		
		// opet sits 7 units in from the top-right corner and 7 units down, or 15 units down when
		// that corner's y is 30 or more.
		opet=Podesavanja.gornjeDesnoCose;
		opet.x=opet.x-7;
		if(opet.y<30)
		{
			opet.y -= 7;
		}
		else
		{
			opet.y -= 15;
		}            //zato sto je deo cev negde van ekrana
		opet.z=0;
		
		sve=Podesavanja.gornjeDesnoCose;
		sve.x=Podesavanja.donjeLevoCose.x+7;
		if(opet.y<30)
		{
			sve.y -= 7;
		}
		else
		{
			sve.y -= 15;
		}            //zato sto je deo cev negde van ekrana
		sve.z=0;
		
		
		
		
		// An object left of x = 0 heads to the right-hand point, and one at x = 0 or to its right
		// heads to the left-hand point.
		if(transform.position.x<0)
		{
			cilj=opet;
		}
		else
		{
			cilj=sve;
		}
		
		
		odmaknise=true;
		
		if(zvuk_stvaranja && EkranSettings.zvuk)
		{
			ZvukStvaranja.Play();
		}

		StartCoroutine(Cekaj());

	}
	
	IEnumerator Cekaj()
	{		
		yield return new WaitForSeconds(1.5f);
		
		collider.enabled=true;
		odmaknise=false;
		// The direction is taken once, so the shot does not follow the ragdoll after it is fired.
		Pali(Nisani());
		
	}
	Vector3 Nisani()
	{
		Vector3 smer=new Vector3(0,0,0);
		Vector3 Raggi=new Vector3(0,0,0);
		
		Raggi=Ragdoll.transform.position;
		smer=(Raggi-transform.position).normalized;
		
		return smer;
	}
	void Pali(Vector3 smer)
	{
		// Adds 150 units per second of velocity along the unit direction, whatever the mass.
		rigidbody.AddForce(koeficijent*smer,ForceMode.VelocityChange);
		if(zvuk_stvaranja && EkranSettings.zvuk)
		{
			ZvukStvaranja.Play();
		}
	}
	
	
	
	void OnCollisionEnter(Collision o)
	{
		
		if(!odmaknise)
		{
			if(o.gameObject.CompareTag("lutka"))
			{
				Aktiviraj_Partikle(o.transform.position);
				Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
				
				DodeliDamage();
			}
			else
			{
				Iskljuci();
			}
		}
	}
	
	void DodeliDamage()
	{
		KontrolerHealth.SendMessage("Damage",r_b_oruzja);
		Iskljuci();
	}
	
	
	void Aktiviraj_Partikle(Vector3 poz)
	{
		Partikli.Aktiviraj(poz);
	}
	void Iskljuci()//iskljuci sam ovaj objekat da ne seta za udarac vise puta ali ne unistava objekat
	{
		rigidbody.velocity=Vector3.zero;
		transform.GetComponent<PoolKapUMoru>().VracajSeUBazenFja();
	}
	void Start () {
	
	}
	

	void Update () {
		if(odmaknise)
		{
			// At brzina 50 and 60 frames per second, it moves about 0.83 units per frame toward
			// cilj.
			float step = brzina * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, cilj, step);
		}
	}
}
