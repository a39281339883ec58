using UnityEngine;
using System.Collections;

public class KontrolerLukIStrela : MonoBehaviour
{
	public Transform kolajderZaPucanje;
	
	public GameObject puska;
	private Vector3 pozicijaklika = new Vector3(0f,0f,0f);
	private float kolicnik;
	private int ugaoparametar =-90;
	private Vector3 pozicijareset = new Vector3(200f,200f,0f); //da bi stigle da se naprave strele negde daleko
	private Quaternion nulaQuat = new Quaternion(0f,0f,0f,0f);	//za rotaciju
	private Vector3 nula = new Vector3(0f,0f,0f);
	
	private bool dozvolazapucanje = true; 
	public float vreme_dok_namesti_oruzje = 1f; //da ne daje da namesti da opali kad se desi klik
	public int preostalaMunicija = 20;
	private float nextFireTime = 0.2f;			//ovo je provera dok strela noc ne leti, ovo i ispod za brzinu vatre
	public float fireRate = 0.2f;
	public float vreme_promenesarzera = 1f;
	public int maxMunicija = 20;
	
	private Vector3 impuls_zametak = new Vector3(0f,0f,0f);
	public float koef_impulsa = 200f;
	public float random_ugla_pucanja_metka = 5f;
	
	public bool bool_ispali_tri_odjednom_posle_odredjenog_broja;
	public int posle_koliko_se_ispaljuje_tri = 9;
	private int brojac;
	private bool ispaljuje_tri;
	public float lokalni_pomeraj_po_x=0.5f;	//koliko ce se udaljiti dve strele od one u sredini
	public GameObject temp_strela_2;
	public GameObject temp_strela_3;
	
	public Transform holderZaAktivnuPusku;
	public Transform Ragdoll;
	private bool namestenapuska;
	private Vector3 rotacija = new Vector3(0f,0f,0f);
	public Vector3 inicijalna_rotacija_metka;
	public string ime_animacije;
	private bool bool_s_leve_strane;
	private GameObject metak;
	public GameObject pref_metak;
	
	private bool bool_menja_sarzer;
	public bool bool_crossbow;
	
	public float vreme_kasnjenja_eksplozije;
	public GameObject KontrolerHealth;
	public Transform temp_metak;
	public Transform[] nizMunicije;
	private int indeks = -1;
	private bool daLiPostojiMaxbrojAktivnih = true;
	
	public bool zvuk_loop_;
	public AudioSource ZvukLoop;

	
	void Start() 
	{
	}
	
	void OnEnable()
	{
	}
	
	void Update() 
	{			
		if(Input.GetMouseButtonDown(0)&&Podesavanja.dozvoljenklik)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitData;		
			if (Physics.Raycast(ray, out hitData))
			{
				if(hitData.transform==kolajderZaPucanje)
				{
					pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition); //koordinatrski sistem
					pozicijaklika.z = 0f;						
					dozvolazapucanje = false;					
					StopCoroutine("CekajDozvoluZaPucanje");			//ovo zato da ne bi brzo menjao kad je vec poceo da opali
					NamestiPusku(); 
					if(zvuk_loop_&&EkranSettings.zvuk){ZvukLoop.Play();}
				}	
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			namestenapuska = false;
			puska.transform.position = pozicijareset;
			rotacija = nula;
			puska.transform.rotation = nulaQuat;
			puska.transform.GetChild(0).animation.Stop(); 
			puska.transform.GetChild(0).animation[ime_animacije].time = 0f;
			if(zvuk_loop_){ZvukLoop.Stop();}
		}
		if(namestenapuska&&Podesavanja.dozvoljenklik)
		{
			pozicijaklika = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pozicijaklika.z = 0f;
			RotirajPusku();
			ProbajPucanje(); 
		}
	}
	
	void NamestiPusku()
	{
		float ishodiste = 10f;
		Vector3 smer = ishodiste*(pozicijaklika - Ragdoll.position).normalized;
		puska.transform.position = pozicijaklika - smer;
		Naciljaj();
		namestenapuska = true;
		StartCoroutine("CekajDozvoluZaPucanje");
	}
	IEnumerator CekajDozvoluZaPucanje()
	{
		yield return new WaitForSeconds(vreme_dok_namesti_oruzje);		
		if(!bool_menja_sarzer)
		{dozvolazapucanje = true;}
	}
	void Naciljaj()
	{	
		if(pozicijaklika.x>Ragdoll.position.x)
		{
			rotacija.y = 180f;
			kolicnik = (Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.z = -57.3f*Mathf.Atan(kolicnik) + ugaoparametar;
			bool_s_leve_strane = false;
		}
		else
		{rotacija.y = 0f;
			kolicnik = (Ragdoll.transform.position.y-pozicijaklika.y)/(Ragdoll.transform.position.x - pozicijaklika.x);
			rotacija.z = 57.3f*Mathf.Atan(kolicnik) + ugaoparametar;
			bool_s_leve_strane = true;
			}
			
		
		puska.transform.Rotate(rotacija);
	}
	
	void RotirajPusku()
	{
		float razdaljina = (puska.transform.position - pozicijaklika).magnitude;
		
		if(razdaljina>0.5f)
		{
			float phi = 57.3f*Mathf.Atan2(pozicijaklika.y - puska.transform.position.y,pozicijaklika.x - puska.transform.position.x)+90;
			puska.transform.rotation = Quaternion.AngleAxis(phi,Vector3.forward);
			if(!bool_s_leve_strane)
			{
				if(puska.transform.rotation.eulerAngles.y == 0)
				{puska.transform.Rotate(0f,180f,0f); //cisto da ne bi pucala od misa iza, do sad dokse od strane s koje pucaju
				}
			}
		}
	}
	
	void ProbajPucanje()
	{	
		if((dozvolazapucanje == true)&&(NadjiOdgovarajuciIndeks() == true))
		{
			Pucaj();
		}
	}

	void Pucaj()
	{	
		if(preostalaMunicija == 0){
		preostalaMunicija = maxMunicija;}
		
		while((nextFireTime < Time.time) && (preostalaMunicija != 0))
		{	
			dozvolazapucanje = false;
			nextFireTime = fireRate + Time.time;
			
			if(bool_ispali_tri_odjednom_posle_odredjenog_broja && brojac == posle_koliko_se_ispaljuje_tri-1)
			{	
				temp_strela_2.transform.localPosition = new Vector3(temp_metak.localPosition.x+lokalni_pomeraj_po_x,temp_metak.localPosition.y,temp_metak.localPosition.z);
				temp_strela_2.SetActive(true);
				temp_strela_3.transform.localPosition = new Vector3(temp_metak.localPosition.x-lokalni_pomeraj_po_x,temp_metak.localPosition.y,temp_metak.localPosition.z);
				temp_strela_3.SetActive(true);
			
			}
			
			puska.transform.GetChild(0).animation.Play();
			
		}
	}
	
	public void Opali()
	{
		ispaljuje_tri = false;
		brojac++;
		
		if(bool_ispali_tri_odjednom_posle_odredjenog_broja && brojac == posle_koliko_se_ispaljuje_tri)
		{	
			if(bool_ispali_tri_odjednom_posle_odredjenog_broja)
			{
				preostalaMunicija--;
				preostalaMunicija--;
			}
			brojac = 0;
			temp_strela_2.SetActive(false);
			temp_strela_3.SetActive(false);
			ispaljuje_tri = true;
		}
		int indeks1 = -1;	 //indeksi oni levi i desni sa stranice
		int indeks2 = -1;
		int temp = 0;
		if(ispaljuje_tri)
		{
			temp = indeks;
			if(NadjiOdgovarajuciIndeks() == true)
			{
				indeks1 = indeks;
			}
			if(NadjiOdgovarajuciIndeks() == true)
			{
				indeks2 = indeks;
			}
			indeks = temp;
		}
	
		preostalaMunicija--;								//i municiju da umanjuje
		//poz postavi
		nizMunicije[indeks].transform.parent = puska.transform;	//da bi menjao sve (dole na osnovu postojece) al roditelja samo						
		nizMunicije[indeks].transform.position = temp_metak.transform.position;
		nizMunicije[indeks].transform.localRotation = nulaQuat;
		nizMunicije[indeks].transform.Rotate(inicijalna_rotacija_metka);

		nizMunicije[indeks].rigidbody.isKinematic = false; //da ne pomera ugao
	
		if(ispaljuje_tri && indeks1!=-1){
			nizMunicije[indeks1].transform.parent = puska.transform;	//da bi menjao sve (dole na osnovu postojece) al roditelja samo						
			nizMunicije[indeks1].transform.position = temp_metak.transform.position;
			nizMunicije[indeks1].transform.localRotation = nulaQuat;
			nizMunicije[indeks1].transform.Rotate(inicijalna_rotacija_metka);
			nizMunicije[indeks1].transform.localPosition = new Vector3(nizMunicije[indeks1].transform.localPosition.x+lokalni_pomeraj_po_x,nizMunicije[indeks1].transform.localPosition.y,nizMunicije[indeks1].transform.localPosition.z);
			nizMunicije[indeks1].rigidbody.isKinematic = false;
			}
		if(ispaljuje_tri && indeks2!=-1){
			nizMunicije[indeks2].transform.parent = puska.transform;	//da bi menjao sve (dole na osnovu postojece) al roditelja samo						
			nizMunicije[indeks2].transform.position = temp_metak.transform.position;
			nizMunicije[indeks2].transform.localRotation = nulaQuat;
			nizMunicije[indeks2].transform.Rotate(inicijalna_rotacija_metka);
			nizMunicije[indeks2].transform.localPosition = new Vector3(nizMunicije[indeks2].transform.localPosition.x-lokalni_pomeraj_po_x,nizMunicije[indeks2].transform.localPosition.y,nizMunicije[indeks2].transform.localPosition.z);
			nizMunicije[indeks2].rigidbody.isKinematic = false;
			}
		
		float ugao = Random.Range(-random_ugla_pucanja_metka,random_ugla_pucanja_metka);
		if(puska.transform.rotation.eulerAngles.y<100f || puska.transform.rotation.eulerAngles.y > 300f)
		{
			impuls_zametak.x = koef_impulsa*Mathf.Cos((puska.transform.rotation.eulerAngles.z-ugaoparametar+ugao)*0.0175f);
		}
		else
		{	
			impuls_zametak.x = -koef_impulsa*Mathf.Cos((puska.transform.rotation.eulerAngles.z-ugaoparametar+ugao)*0.0175f);
		}
		impuls_zametak.y = koef_impulsa*Mathf.Sin((puska.transform.rotation.eulerAngles.z-ugaoparametar+ugao)*0.0175f);		//broj menja i brzinu		
		
		nizMunicije[indeks].transform.parent = holderZaAktivnuPusku;
		nizMunicije[indeks].gameObject.SetActive(true);
		nizMunicije[indeks].rigidbody.AddForce(impuls_zametak,ForceMode.Impulse);
		if(bool_crossbow&&ispaljuje_tri && indeks!=-1)
		{
			nizMunicije[indeks].gameObject.SendMessage("Upali_p");
		}
		if(ispaljuje_tri && indeks1!=-1){
			nizMunicije[indeks1].transform.parent = holderZaAktivnuPusku;
			nizMunicije[indeks1].gameObject.SetActive(true);
			nizMunicije[indeks1].rigidbody.AddForce(impuls_zametak,ForceMode.Impulse);
			if(bool_crossbow){nizMunicije[indeks1].gameObject.SendMessage("Upali_p");}
			}
		if(ispaljuje_tri && indeks2!=-1){
			nizMunicije[indeks2].transform.parent = holderZaAktivnuPusku;
			nizMunicije[indeks2].gameObject.SetActive(true);
			nizMunicije[indeks2].rigidbody.AddForce(impuls_zametak,ForceMode.Impulse);
			if(bool_crossbow){nizMunicije[indeks2].gameObject.SendMessage("Upali_p");}
			}
		
		dozvolazapucanje = true; //da bi gotovo smedio da teruje promenu	 
	}
	
	private bool NadjiOdgovarajuciIndeks()
	{	
		indeks++;
		if(indeks == nizMunicije.Length){indeks = 0;} //da bi pocelo brojanje popoÄetka
		int temp = indeks; // za drugu svrhu
		int j = 0;
				
		while(nizMunicije[temp].gameObject.activeInHierarchy && j<nizMunicije.Length) //dok je aktivan i dok ne prodje test i za celi niz
							//efekat je isto i ako se stavi samo j != broj municija
		{	j++;
			temp++;
			if(temp==nizMunicije.Length)
			{
				temp = 0;
			}
		}
		
		if(daLiPostojiMaxbrojAktivnih)
		{
			if(j!=nizMunicije.Length)	//kad je j jednako sa nizMunicije tad su sve municije aktivne i onda da odustane od opaljivanja i da sacko da se metak deaktivira
			{
				indeks = temp;
				return true; //zasigurno ne ceo nis
			}else
			{
				return false;
			}
		}
		else
		{
			indeks = temp;
			return true; //zasigurno ne ceo nis
		}
	}
}
