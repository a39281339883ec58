using UnityEngine;
using System.Collections;

public class KontrolerZombiRuka : MonoBehaviour {
	
	public GameObject KontrolerHealth; //odakle se hvata zid
	
	private Transform Ragdoll; //Ragdoll health
	public Transform Zombi_ruka; //animacija ruke
	public Transform detektor_za_lutku; //Glava se hvata kao prst..
	
	private bool hvata; //true dok Ragdoll nije unisten..
	private float vreme; //za prvi tap moze i for ali aj sad ovako vreme udaranja
	
	
	private bool okrenut_desno; //Za kad se pojavljuju sa sve strane
	
	//--Granice za detekciju, Leva_deskna itd...
	private float donja_granica_detekcije = 10.0f, gornja_granica_detekcije = 10.0f, leva_granica_detekcije = 10.0f, desna_granica_detekcije = 10.0f;
	
	//--------BROJ oruzja sa MENIJA oruzja
	public int r_b_oruzja = 5;
	
	//------------ZVUK POJAVE Ima i onakav zvuk ali bolje je ovako..
	public bool zvuk_zombija=false; //Da li da se igra spawnuti zvuk
	public AudioSource ZvukZombija;//Kontroler zvuka u sceni
	
	
	void OnEnable () {
		Ragdoll = KontrolerHealth.GetComponent<KontrolerHealth>().AktivnaLutka.transform; //global promenljiva u KontroleruHealt Info koji je Ragdoll aktivan
		StopCoroutine("Life"); //potreban zbog niza
		StartCoroutine("Life"); 
		
		transform.rotation = new Quaternion(0.0f,0.0f,0.0f,0.0f); //u sledecem frejmu ce trznuti ali bolje je cist prelez
		
		okrenut_desno = false; //Treba iskljuciti Kad se iskljuci zombi jer moze da bude true..
		hvata = false;
		
		//-----------------ZVUK POJAVE
		if (zvuk_zombija && EkranSettings.zvuk) {
			ZvukZombija.Play();
		}
	}
	
	void OnDisable () {
	}
	void Update () {		
		if (Ragdoll.position.x < (detektor_za_lutku.position.x + desna_granica_detekcije)){
			if (Ragdoll.position.x > (detektor_za_lutku.position.x - leva_granica_detekcije)){
				if (Ragdoll.position.y > (detektor_za_lutku.position.y - donja_granica_detekcije)){
					if (Ragdoll.position.y < (detektor_za_lutku.position.y + gornja_granica_detekcije)){
						if (!hvata){
							hvata = true; //da se ne ponavlja				
							vreme = Time.time + 0.75f; 
							KontrolerHealth.SendMessage("Damage",r_b_oruzja); //KontrolerHealth treba da se izduva shodno ruci koja hvata prst
						
												
							StartCoroutine(ResetujHvatanje()); //moze da se varira
							
							Zombi_ruka.animation.Play(); //animacija za strach
						}
					}
				}
			}
		}
		
		if (hvata==false && okrenut_desno == false){
			if (Ragdoll.position.x > transform.position.x){
				okrenut_desno = true;
				transform.Rotate(0.0f,180.0f,0.0f);
			}
		}
		else if (hvata==false && okrenut_desno == true){
			if (Ragdoll.position.x < transform.position.x){
				okrenut_desno = false;
				transform.Rotate(0.0f,180.0f,0.0f);
			}
		}
		
		if (hvata == true && vreme < Time.time) {
			hvata = false;
		}
	}
	
	IEnumerator ResetujHvatanje() {
		yield return new WaitForSeconds(4f);
		gameObject.SetActive(false); //Gasi ruku posle hvatanja
	}
	
	IEnumerator Life() {
		yield return new WaitForSeconds(5.0f);//Ako nekako promaci Ragdoll i ruka ostane aktivna gasi se posle x vremena
		if (hvata==false) {
			gameObject.SetActive(false);
		}
	}
	
}
