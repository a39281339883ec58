/*
 * Places a weapon where the player presses on a shooting collider, aims it while the button is
 * held, and fires pooled projectiles. A press on kolajderZaPucanje positions and aims the weapon
 * and starts a one-second delay before the first shot. While the button is held the weapon turns
 * toward the cursor, and after the delay it fires every fire_rate seconds whenever
 * NadjiOdgovarajuciIndeks finds an inactive projectile. Releasing the button moves the weapon off
 * to pozicijaOruzjaReset and disables it.
 */
using UnityEngine;
using System.Collections;

public class KontrolerSpiderGlove : MonoBehaviour 
{
	public Transform kolajderZaPucanje;
	
	private bool ubacenoOruzje;
	private Vector3 pozicijaklika=new Vector3(0,0,0);
	
	public GameObject oruzje;
	private Vector3 pozicijaOruzjaReset=new Vector3(200f,200f,0f);
	public Transform Ragdoll;
	
	private bool dozvoljeno_pucanje;
	private float vreme_pre_prvog_pucnja=1f;
	public float fire_rate=2.7f;
	private float vreme;
	
	private float ugao_random;
	private Quaternion nulaQuat=new Quaternion(0f,0f,0f,0f);
	public Transform pater_familias;
	private Vector3 inicijalna_rotacija_metka=new Vector3(0f,0f,0f);
	public Transform[] nizMunicije;
	public Transform pozicija_na_koju_treba_da_se_postavi_metak;
	/// <summary>
	/// Round-robin position in nizMunicije. It starts at -1 so the first search begins at element
	/// 0.
	/// </summary>
	private int indeks=-1;
	private bool daLiPostojiMaxbrojAktivnih=true;
	private Vector3 impuls_za_metak=new Vector3(0,0,0);
	private float koef_impulsa=100f;
	private float ugaoparametar=90;
	private float kolicnik=1f;
	private Vector3 rotacija=new Vector3(0f,0f,0f);
	/// <summary>
	/// Offset added to the left/right threshold in Naciljaj. After a right-side aim it is 4, so a
	/// click must land more than 4 units left of the ragdoll to switch sides, and after a left-side
	/// aim it is -4. OnEnable resets it to 0.
	/// </summary>
	private float d_granica;
	private float vrednost_razlike=4f;
	private bool kliknuto_levo;
	
	public bool zvuk_ispaljivanja;
	public GameObject Kontroler_zvuka;
	
	public Vector3 lokRotacijaSLeva=new Vector3(0,0,20);
	public Vector3 lokRotacijaSDesna=new Vector3(0,180,20);
	
	public int r_b_oruzja=116;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		//KODE ZA NIŠANFJHE I PUCNJAVU
		if(Input.GetMouseButtonDown(0)&&Podesavanja.dozvoljenklik)
		{
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a ray hit on the designated collider starts aiming; clicks anywhere else do
			// nothing.
			if(Physics.Raycast(ray, out hit) && (hit.transform == kolajderZaPucanje)) 
			{
		    	pozicijaklika=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		    	pozicijaklika.z=0;		
				// Every new press restarts the delay, so the first shot always comes one second
				// after the latest press.
				dozvoljeno_pucanje=false;
				StopCoroutine("PrviPucanj");
				StartCoroutine("PrviPucanj");
				UbaciOruzjeUScenu();
				ubacenoOruzje=true;
			}
		}
		else if(Input.GetMouseButtonUp(0)&&ubacenoOruzje)
		{
			IzbaciOruzje();
			ubacenoOruzje=false;
		}
		else if(ubacenoOruzje)
		{
			VoziOruzjePoEkranu();	
		}

		
		// vreme is the earliest time of the next shot. It moves forward only when a free
		// projectile was found, so an exhausted pool is retried on the next frame.
		if(ubacenoOruzje&&dozvoljeno_pucanje&&vreme<Time.time)
		{
			if(NadjiOdgovarajuciIndeks())
			{
				vreme=Time.time+fire_rate;
				ProbajPucanje();
				if(zvuk_ispaljivanja&&EkranSettings.zvuk)
				{
					Kontroler_zvuka.SendMessage("Puca",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
				}
			}
			
		}
	}
	
	//KORUTINA ZA PRVI PUCANJ
	IEnumerator PrviPucanj()
	{
		yield return new WaitForSeconds(vreme_pre_prvog_pucnja);
		dozvoljeno_pucanje=true;
	}
	
	
	
	void ProbajPucanje()
	{
		// Rewinds the nested child's "SpiderGlove" animation to the start and plays it again on
		// each shot.
		oruzje.transform.GetChild(0).GetChild(0).animation["SpiderGlove"].time=0;
		oruzje.transform.GetChild(0).GetChild(0).animation.Play();
		nizMunicije[indeks].position=pozicija_na_koju_treba_da_se_postavi_metak.position;
		nizMunicije[indeks].parent=oruzje.transform;
		nizMunicije[indeks].localRotation=nulaQuat;
		nizMunicije[indeks].Rotate(inicijalna_rotacija_metka);
		// A yaw under 100 or over 300 counts as facing right (about 0); otherwise the weapon is
		// mirrored (about 180) and the x impulse flips sign. For example, facing right with z =
		// 180 gives (180-90)*0.0175 ≈ 1.575 rad, so x ≈ 0 and y ≈ -100, a straight downward shot.
		if(oruzje.transform.rotation.eulerAngles.y<100||oruzje.transform.rotation.eulerAngles.y>300)
		{
			impuls_za_metak.x=-koef_impulsa*Mathf.Cos((oruzje.transform.rotation.eulerAngles.z-ugaoparametar+ugao_random)*0.0175f);
			impuls_za_metak.y=-koef_impulsa*Mathf.Sin((oruzje.transform.rotation.eulerAngles.z-ugaoparametar+ugao_random)*0.0175f);			
		}
		else
		{
			impuls_za_metak.x=koef_impulsa*Mathf.Cos((oruzje.transform.rotation.eulerAngles.z-ugaoparametar+ugao_random)*0.0175f);
			impuls_za_metak.y=-koef_impulsa*Mathf.Sin((oruzje.transform.rotation.eulerAngles.z-ugaoparametar+ugao_random)*0.0175f);
		}
		// Physics is turned on and the projectile is detached to pater_familias before the
		// impulse, so it flies free of the weapon.
		nizMunicije[indeks].rigidbody.isKinematic=false;
		nizMunicije[indeks].parent=pater_familias;
		nizMunicije[indeks].gameObject.SetActive(true);
		nizMunicije[indeks].rigidbody.AddForce(impuls_za_metak,ForceMode.Impulse);
	}
	
	
	/// <summary>
	/// Advances indeks by one, then walks forward with wrap-around past active projectiles. For
	/// example, with three items, indeks 0 and item 1 active, it starts at 1, skips it and picks 2.
	/// If all are active the counter reaches Length and it returns false. The array must hold at
	/// least one element.
	/// </summary>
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
	
	
	void VoziOruzjePoEkranu()
	{
		pozicijaklika=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pozicijaklika.z=0;	
		float velicina_vektora=(oruzje.transform.position-pozicijaklika).magnitude;
		
		// Within half a unit of the cursor the aim is left as it is.
		if(velicina_vektora>.5f)
		{
			// Atan2 gives the cursor's direction from the weapon in radians; 57.3 converts it to
			// degrees, and 90 is added before rotating about z.
			float ugao=57.3f*Mathf.Atan2(pozicijaklika.y-oruzje.transform.position.y,pozicijaklika.x-oruzje.transform.position.x)+90f;
			oruzje.transform.rotation=Quaternion.AngleAxis(ugao,Vector3.forward);	
			// When aiming left, a yaw of 0 is turned to 180 so the weapon stays mirrored.
			if(kliknuto_levo)
			{
				if(oruzje.transform.rotation.eulerAngles.y==0)
				{
					oruzje.transform.Rotate(0,180,0);
				}
			}
		}
	}
	
	void OnEnable()
	{
		d_granica=0;
	}
	
	//RADI NIŠANJENJE KOD RAGDOLL-A
	
	void Naciljaj()
	{
		if(pozicijaklika.x>Ragdoll.position.x-d_granica)
		{
			kliknuto_levo=false;
			d_granica=vrednost_razlike;
			if(pozicijaklika.x>Ragdoll.position.x)
			{
				rotacija.y=0;				
				// The arctangent of the slope between ragdoll and click sets the tilt. For
				// example, a click 2 right of and 2 above the ragdoll gives kolicnik -1, so z = 45
				// + 90 = 135.
				kolicnik=(pozicijaklika.y-Ragdoll.transform.position.y)/(Ragdoll.transform.position.x-pozicijaklika.x);	
				rotacija.z=-57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			}
		}	
		else 
		{
			d_granica=-vrednost_razlike;
			kliknuto_levo=true;
			if(pozicijaklika.x<Ragdoll.position.x)
			{
				rotacija.y=180f;
				kolicnik=(pozicijaklika.y-Ragdoll.transform.position.y)/(Ragdoll.transform.position.x-pozicijaklika.x);	
				rotacija.z=+57.3f*Mathf.Atan(kolicnik)+ugaoparametar;
			}	
		}
		// A click inside the band between the threshold and the ragdoll leaves rotacija at its
		// previous value.
		oruzje.transform.localEulerAngles=rotacija;
	}
	
	
	void UbaciOruzjeUScenu()
	{
		oruzje.transform.position=pozicijaklika;
		Naciljaj();
		oruzje.SetActive(true);
	}
	
	void IzbaciOruzje()
	{
		oruzje.transform.position=pozicijaOruzjaReset;
		oruzje.SetActive(false);
	}
	
	void RotirajPoPozicijiLutke()
	{
	}
}
