/*
 * Drives a wheeled drone sideways along x from two on-screen touch buttons, and blows it up a set
 * time after it first comes within range of the ragdoll. Update turns touches into a direction and
 * a speed that eases up while the screen is touched and down when it is not. It then moves the
 * drone, spins its wheel animation and sets its motor sound. The countdown starts once per enable.
 * The explosion damages the ragdoll, pushes bodies and shakes the camera, then parks and disables
 * the drone's parent.
 */
using UnityEngine;
using System.Collections;

public class KontrolerDron : MonoBehaviour {

	private bool dozvoljeno_levo;
	private bool dozvoljeno_desno;
	public Transform dugme_desno;
	public Transform dugme_levo;
	private bool pritisnutolevo;
	private bool pritisnutodesno;
	private bool poslednjelevo;
	private bool idi_na_levo;
	private bool idi_na_desno;
	public float Brzina;
	public Transform Ragdoll;
	public GameObject KontrolerHealth;
	/// <summary>
	/// Half-width of the allowed x range: below -30 the drone may only go right, above 30 only
	/// left.
	/// </summary>
	private float granica=30;
	public float maxBrzina=0.5f;
	public float kriticna_razdaljina=3;
	private bool aktiviran_tajmer;
	public float trajanje_tajmera_pred_eksploziju=3;
	public Transform tatko;
	public PoolBoy BazenEksplozije;
	public int r_b_oruzja=5;
	public float radiusDemidza=20;
	public float eksplozivna_sila_za_lutku=100000f;
	public float eksplozivna_sila_za_ostalo=50000f;
	public float radijus_eksplozije=30;
	bool jednomdamage;
	public bool zvuk;
	public GameObject Kontroler_zvuka;
	public AudioSource ZvukKretanja;
	void OnEnable () {
		// The wheel animation starts frozen; Update sets its speed from Brzina, so the wheels turn
		// only while the drone moves.
		animation["Dron_tockovi"].speed=0;
		animation.Play("Dron_tockovi");
		// Re-arms the proximity countdown, which otherwise fires only once per enable.
		aktiviran_tajmer=false;
	}
	// Update is called once per frame
	void Update () {
		if(Input.touchCount!=0){
			if(transform.position.x<-granica){
				dozvoljeno_desno=true;
				dozvoljeno_levo=false;
			}else if(transform.position.x>granica){
				dozvoljeno_desno=false;
				dozvoljeno_levo=true;
			}else{
				dozvoljeno_desno=true;
				dozvoljeno_levo=true;
			}
			// A touch anywhere on a button counts; both flags are cleared after use each frame, so
			// they reflect only the current frame.
			for(int i=0;i<Input.touchCount;i++){
				RaycastHit cos;
				Ray ray_skladiste = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if(Physics.Raycast(ray_skladiste,out cos)){
					if(cos.transform==dugme_levo.transform){
						pritisnutolevo=true;
					}
					if(cos.transform==dugme_desno.transform){
						pritisnutodesno=true;
					}
				}
			}
			// With both buttons held, the more recently pressed one wins: holding right sets
			// poslednjelevo, so adding a touch on left moves the drone left.
			if(pritisnutodesno && pritisnutolevo){
				if(poslednjelevo){
					idi_na_levo=true;
					idi_na_desno=false;
				}else if(!poslednjelevo){
					idi_na_levo=false;
					idi_na_desno=true;
				}
			}else if(pritisnutodesno){
				poslednjelevo=true;
				idi_na_levo=false;
				idi_na_desno=true;
			}else if(pritisnutolevo){
				poslednjelevo=false;
				idi_na_levo=true;
				idi_na_desno=false;
			}
			// Speed closes 1.515% of the gap to maxBrzina each frame; from 0 toward 0.5 it is
			// about 0.0076 after one frame.
			Brzina=Mathf.Lerp(Brzina,maxBrzina,0.01515f);
		}else{
			idi_na_levo=false;
			idi_na_desno=false;
			// Without touches, speed decays by 6% per frame and snaps to 0 below 0.02, which also
			// freezes the wheels.
			Brzina=Mathf.Lerp(Brzina,0,0.06f);
			if(Brzina<0.02f){
				Brzina=0;
			    animation["Dron_tockovi"].speed=0;
			}
		}
		pritisnutolevo=false;
		pritisnutodesno=false;
		if(idi_na_levo && dozvoljeno_levo){
			// The step is per frame and is not scaled by time: at Brzina 0.5 the drone moves 1
			// unit each frame.
			transform.Translate(new Vector3(-2*Brzina,0,0));
			animation["Dron_tockovi"].speed=3*Brzina;
			if(zvuk && EkranSettings.zvuk){
				// Volume tracks speed, so a maxBrzina of 0.5 gives full volume 1.
				ZvukKretanja.volume=2*Brzina;
				if(Brzina<0.005f){
					ZvukKretanja.Stop();
				}else if(!ZvukKretanja.isPlaying){
					ZvukKretanja.Play();
				}
			}
		}else if(idi_na_desno && dozvoljeno_desno){
			transform.Translate(new Vector3(2*Brzina,0,0));
			// Negative speed plays the wheel animation backwards for rightward motion.
			animation["Dron_tockovi"].speed=-3*Brzina;
			if(zvuk && EkranSettings.zvuk){
				ZvukKretanja.volume=2*Brzina;
				if(Brzina<0.005f){
					ZvukKretanja.Stop();
				}else if(!ZvukKretanja.isPlaying){
					ZvukKretanja.Play();
				}
			}
		}
		if(!aktiviran_tajmer){
			// Distance is the 3D gap between the two positions; once started, the countdown is not
			// cancelled even if the drone moves away.
			if((Ragdoll.transform.position-transform.position).magnitude<kriticna_razdaljina){
				aktiviran_tajmer=true;
				StartCoroutine("CekajIPukni");
			}
		}
	
	}
	IEnumerator CekajIPukni(){
		yield return new WaitForSeconds(trajanje_tajmera_pred_eksploziju);
		Eksplozija();
	}
	void Eksplozija(){
		if(zvuk && EkranSettings.zvuk){
			Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		AktivirajPartikleZaEksploziju();
		// All colliders within radiusDemidza are collected, while the push itself uses the
		// separate radijus_eksplozije.
		Collider[] kolajderi=Physics.OverlapSphere(transform.position,radiusDemidza);
		DodeliDamageISilu(kolajderi);
		Zadrmaj_Kameru();	
		ResetujCeoObjekat(5);
	}
	void Zadrmaj_Kameru(){
		Camera.main.gameObject.SendMessage("Drma_Kamera",1);
	}
	void AktivirajPartikleZaEksploziju(){
		BazenEksplozije.Aktiviraj(transform.position);
	}
	void DodeliDamageISilu(Collider[] kolajderi){
		// Health takes damage once per explosion however many 'lutka' colliders are hit, but each
		// of them still gets the force.
		jednomdamage=true;
		for(int i=0;i<kolajderi.Length;i++){
			if(kolajderi[i].gameObject.CompareTag("lutka")){
				if(jednomdamage){
					jednomdamage=false;
					KontrolerHealth.SendMessage("Damage",r_b_oruzja);
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku,transform.position,radijus_eksplozije);
			}else if(kolajderi[i].transform!=transform && kolajderi[i].rigidbody){
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo,transform.position,radijus_eksplozije);
			}
		}
	}
	void ResetujCeoObjekat(int odakle){
		if(odakle==5){
			// Only the explosion path, code 5, tells tatko to reset.
			tatko.gameObject.SendMessage("Resetuj",5);
		}
		Brzina=0;
		idi_na_levo=false;
		idi_na_desno=false;
		// The drone's parent goes back under tatko and is parked at (200,200,0). The drone is
		// restored to its offset beneath it before the parent is disabled.
		transform.parent.parent=tatko;
		transform.parent.position=new Vector3(200,200,0);
		transform.localPosition=new Vector3(0,-16.5f,0);
		transform.parent.gameObject.SetActive(false);
	}
}
