/*
 * Steers a projectile toward the active ragdoll. OnEnable resets the projectile, picks an aim
 * offset from rednibroj and starts Cekaj, which turns the collider on only after a delay.
 * FixedUpdate pushes it each physics step toward the ragdoll position minus that offset and
 * smooths its heading. Any collision or the self-destruct timer ends in Iskljuci; a hit on an
 * object tagged "lutka" sends Damage first. Iskljuci deactivates the parent object, so OnEnable
 * runs again each time the parent is reused.
 */
using UnityEngine;
using System.Collections;

public class KontrolerHoming : MonoBehaviour {


	private Transform Ragdoll;
	
	public GameObject KontrolerHealth;
	
	public Transform praviparent;

	public Transform vrhmaca;

	public bool bool_jednorog_raketa;

	public TrailRenderer trail;
	
	public bool bool_homing_raketica;
	
	public GameObject[] sprajtovi;
	
	public int rednibroj;
	
	private bool prviput;
	
	private float tempugao;
	
	public int r_b_oruzja=5;

	public float vreme_posle_kog_se_aktivira_kolajder=1.5f;

	private float vreme_cekanja_na_trail=0.1f;
	
	private float malo_vreme_cekanja_da_se_okrene_kako_treba=0.05f;

	private float koefsile=0.35f;
	
	public float vreme_samounistenja=15;
	
	public PoolBoy BazenEksplozije;
	
	public bool zvuk;
	
	public GameObject Kontroler_zvuka;
	
	public bool zvuk_fitilja;
	
	public AudioSource Zvuk_fitilja;
	
	private Vector3 d_od_osnovne_pozicije_lutke=new Vector3(0,0,0);
	

	// Use this for initialization
	void OnEnable () {

		if(bool_jednorog_raketa)
		{	
			trail.renderer.enabled=false;
			
			for(int i=0; i<sprajtovi.Length; i++)
			{
				if(sprajtovi[i].activeInHierarchy)
				{
				   sprajtovi[i].SetActive(false);
				}
			}
		}
		
		else if(bool_homing_raketica)
		{
			for(int i=0; i<sprajtovi.Length; i++)
			{
				if(sprajtovi[i].activeInHierarchy)
				{
				   sprajtovi[i].SetActive(false);
				}
			}
		}
		
		if(zvuk_fitilja && EkranSettings.zvuk)
		{
			Zvuk_fitilja.Play();
		}
		
		// Velocity is cleared only on non-kinematic bodies, which removes motion left over from
		// the previous use.
		if(!rigidbody.isKinematic)
		{
			rigidbody.velocity=Vector3.zero;
		}
		
		// The collider stays off until Cekaj finishes, so a freshly spawned projectile cannot
		// collide at its start point.
		collider.enabled=false;
		
		KontrolerHealth=GameObject.Find("KontrolerHealth");
		
		Ragdoll=KontrolerHealth.GetComponent<KontrolerHealth>().AktivnaLutka.transform;
		
		// rednibroj 0–3 gives diagonal offsets of size 1 and 4–7 gives size 2 on x and y. Any
		// other value leaves the previous offset, which is zero on first use.
		if(rednibroj==0)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(1, 1, 0);
		}
		else if(rednibroj==1)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(-1, 1, 0);
		}
		else if(rednibroj==2)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(1, -1, 0);
		}
		else if(rednibroj==3)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(-1, -1, 0);
		}
		else if(rednibroj==4)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(2, 2, 0);
		}
		else if(rednibroj==5)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(-2, 2, 0);
		}
		else if(rednibroj==6)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(2, -2, 0);
		}
		else if(rednibroj==7)
		{
			d_od_osnovne_pozicije_lutke=new Vector3(-2, -2, 0);
		}

		StartCoroutine(Cekaj());
		
		// Stopping by name before starting restarts the self-destruct countdown, so only one timer
		// runs.
		StopCoroutine("CekajIUnisti");
		
		StartCoroutine("CekajIUnisti");
	}
	
	
	IEnumerator CekajIUnisti()
	{
		yield return new WaitForSeconds(vreme_samounistenja);
		
		Iskljuci();
	}
	

	IEnumerator Cekaj()
	{
		Vector3 dir = Ragdoll.position-transform.position;
		
		float angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg;
		
		// The initial heading is half the angle to the ragdoll. For example, a ragdoll straight
		// above gives 90°, which becomes 45°.
		angle /= 2;
		
		transform.rotation=Quaternion.AngleAxis(angle, Vector3.back);
		
		transform.GetChild(0).renderer.enabled=true;
		
	
		if(bool_jednorog_raketa)
		{
			yield return new WaitForSeconds(malo_vreme_cekanja_da_se_okrene_kako_treba);
			
			for(int i=0; i<sprajtovi.Length; i++)
			{
			   sprajtovi[i].SetActive(true);
			}
			
			yield return new WaitForSeconds(vreme_cekanja_na_trail);
			
			trail.renderer.enabled=true;
		
			// The two waits add up to vreme_posle_kog_se_aktivira_kolajder after the sprites
			// appear. With the defaults the collider turns on 1.5 s after the sprites and 1.55 s
			// after Cekaj starts.
			yield return new WaitForSeconds(vreme_posle_kog_se_aktivira_kolajder-vreme_cekanja_na_trail);
		}
		
		else if(bool_homing_raketica)
		{

			yield return new WaitForSeconds(malo_vreme_cekanja_da_se_okrene_kako_treba);
			
			for(int i=0; i<sprajtovi.Length; i++)
			{
			   sprajtovi[i].SetActive(true);
			}

			yield return new WaitForSeconds(vreme_posle_kog_se_aktivira_kolajder);
		}
		
		else
		{
			yield return new WaitForSeconds(vreme_posle_kog_se_aktivira_kolajder);
		}
		
		collider.enabled=true;
	}
	
	
	void OnCollisionEnter(Collision o)
	{
		if(o.gameObject.CompareTag("lutka"))
		{
			DodeliDamage();
		}
		
		else
		{
			Iskljuci();
		}
	}
	

	void DodeliDamage()
	{
		KontrolerHealth.SendMessage("Damage", r_b_oruzja);
		
		Iskljuci();
	}

	void Iskljuci()
	{
		AktivirajPartikleZaEksploziju();

		Zadrmaj_Kameru();

		rigidbody.velocity=Vector3.zero;
		
		// The parent is moved under praviparent and parked at (200,200,0) before it is disabled.
		transform.parent.parent=praviparent;
		
		transform.parent.position=new Vector3(200, 200, 0);

		transform.localPosition=Vector3.zero;
		
		transform.parent.gameObject.SetActive(false);
	}
	
	
	void Zadrmaj_Kameru()
	{
		Camera.main.gameObject.SendMessage("Drma_Kamera", 2);
	}
	
	
	void Start () {
	}
	
	void FixedUpdate(){
		
		// This is the vector to the aim point, the ragdoll minus its offset, and it is used as the
		// force direction below.
		Vector3 kotangens = Ragdoll.position-d_od_osnovne_pozicije_lutke-transform.position;
		
		float angle =Mathf.Atan2(rigidbody.velocity.y,rigidbody.velocity.x) * Mathf.Rad2Deg;

		
		if(prviput)
		{
			tempugao=angle;
		}
		else if(((angle>0 && tempugao>0) || (angle<0 && tempugao<0)) && Mathf.Abs(angle-tempugao)>2)
		{
			angle=(angle+tempugao)/2;
			
			tempugao=angle;
		}
		else
		{
			tempugao=angle;
		}
		
		transform.rotation=Quaternion.AngleAxis(angle, Vector3.forward);
		
		// The rotation is mirrored about x while the projectile is right of the ragdoll and
		// restored on the left. The eulerAngles checks stop the flip from repeating every step.
		if((transform.position.x>Ragdoll.position.x) && (transform.rotation.eulerAngles.x==0))
		{
			transform.Rotate(180, 0, 0);
		}	   
		else if((transform.position.x<Ragdoll.position.x) && (transform.rotation.eulerAngles.x==180))
		{
			transform.Rotate(-180, 0, 0);
		}
			
		// VelocityChange ignores mass, so each step adds 0.35 units/s toward the aim point.
		rigidbody.AddForce(koefsile * kotangens.normalized, ForceMode.VelocityChange);
	}
	
	void AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(vrhmaca.transform.position);
		
		if(zvuk && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Eksplozija", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
	}
}
