using UnityEngine;
using System.Collections;

public class EkranMissions : MonoBehaviour
{
	public Misije_Glavna Glavna_Skripta_Za_Misije;
	int broj_ostvarenih_misija;
	public TextMesh text_broj_ostvarenih_misija;
	public Transform dugme_back;
	public Transform dugme_plus_dijamanti;
	public Transform dugme_plus_novcici;
	public GameObject KontrolerInterfejsa;
	public TextMesh br_dijamanata;
	public TextMesh br_novcica;
	Transform temp_transform;
	bool pustena_animacija_dugmeta = false;
	Transform transform_koji_se_animira;
	bool dozvoljen_klik = true;
	public GameObject crno_transparentno_za_tutorial;
	public bool aktivno_crno_transparentno_za_tutorial = true;
	int broj_novcica;
	int broj_dijamanata;
	int broj_ozivljavanja;
	int broj_xp;
	public GameObject KontrolerHealth;
	public GameObject Tutorial_GO;

	public Transform HolderSveMisije;
	public Transform HolderOstvareneMisije;

	int[] niz_indekasa_omogucenih_misija = new int[3]{0,1,2};
	int[] niz_redosled_ostvarenih_misija;

	public Transform[] misije;

	public Transform[] slotovi_za_omogucene_misije;
	public Transform slot_za_pomocnu_misiju;

	public GameObject Misije_Glavni_objekat;
	public GameObject Leveli_Glavna;

	public EasyFontTextMesh naslov;

	public GameObject Notification_bedz;
	public EasyFontTextMesh broj_txt_bedz;
	public GameObject Kontroler_zvuka;
	
	void OnEnable(){

		InicijalnoProveriMisije();
		UcitajTrenutneMisije();
		UcitajBrojNovcicaIDijamanata();
		OsveziTextBrojNovcicaIDijamanata();
		SkloniBedz();
		Refreshuj_Tekstove();
		if(aktivno_crno_transparentno_za_tutorial)
		{
			if(Tutorial.kraj_tutoriala==false)
			{
				if(Tutorial.korak_tutoriala<13)
				{
					crno_transparentno_za_tutorial.SetActive(true);
				}
				else
				{
					crno_transparentno_za_tutorial.SetActive(false);
				}
			}
			else
			{
				crno_transparentno_za_tutorial.SetActive(false);
			}
		}
		else
		{
			crno_transparentno_za_tutorial.SetActive(false);
		}
	}

	void UcitajBrojNovcicaIDijamanata(){
		broj_dijamanata=PlayerPrefs.GetInt("br_dijamanata",100);
		broj_novcica=PlayerPrefs.GetInt("br_novcica",1000);
		broj_ozivljavanja=PlayerPrefs.GetInt("br_ozivljavanja",10);
		broj_xp = PlayerPrefs.GetInt("br_xp",0);
	}
	void ZapamtiBrojNovcicaIDijamanata(){
		PlayerPrefs.SetInt("br_dijamanata",broj_dijamanata);
		PlayerPrefs.SetInt("br_novcica",broj_novcica);
		PlayerPrefs.SetInt("br_ozivljavanja",broj_ozivljavanja);
		PlayerPrefs.SetInt("broj_xp",broj_xp);
	}
	void OsveziTextBrojNovcicaIDijamanata(){
		if(broj_dijamanata>99999)
		{
			if(br_dijamanata.transform.parent.localScale.x>0.9f)
			{
				br_dijamanata.transform.parent.localScale= new Vector3(0.85f,0.85f,1.0f);
			}
		}
			
		if(broj_dijamanata<100000)
		{
			br_dijamanata.transform.parent.localScale=new Vector3(1.0f,1.0f,1.0f);
		}

		br_dijamanata.text=broj_dijamanata.ToString();


		if(broj_novcica>99999)
		{
			if(br_novcica.transform.parent.localScale.x>0.9f)
			{
				br_novcica.transform.parent.localScale= new Vector3(0.85f,0.85f,1.0f);
			}
		}
		
		if(broj_novcica<100000)
		{
			br_novcica.transform.parent.localScale=new Vector3(1.0f,1.0f,1.0f);
		}

		br_novcica.text=broj_novcica.ToString();
		this.KontrolerHealth.SendMessage("OsveziBrojOzivljavanjaDijamanataNovcica");
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			if(dozvoljen_klik==true)
			{
				Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform==dugme_back)
					{
						temp_transform=dugme_back;
						KlikNaDoleDugmeBack();
					}

					else if(hit.transform==dugme_plus_dijamanti)
					{
						temp_transform=dugme_plus_dijamanti;
						KlikNaDoleDugmePlusDijamanti();
					}

					else if(hit.transform==dugme_plus_novcici)
					{
						temp_transform=dugme_plus_novcici;
						KlikNaDoleDugmePlusNovcici();
					}

					else if(hit.transform==slotovi_za_omogucene_misije[0].GetChild(0))
					{
						temp_transform=slotovi_za_omogucene_misije[0].GetChild(0);
						KlikNaDolePrviSkip();
					}

					else if(hit.transform==slotovi_za_omogucene_misije[1].GetChild(0))
					{
						temp_transform=slotovi_za_omogucene_misije[1].GetChild(0);
						KlikNaDoleDrugiSkip();
					}

					else if(hit.transform==slotovi_za_omogucene_misije[2].GetChild(0))
					{
						temp_transform=slotovi_za_omogucene_misije[2].GetChild(0);
						KlikNaDoleTreciSkip();
					}
				}
			}
		}

		if(Input.GetMouseButtonUp(0))
		{
			if(dozvoljen_klik==true)
			{
				if(pustena_animacija_dugmeta==true)
				{
					transform_koji_se_animira.animation["Bounce3"].time=0;
					transform_koji_se_animira.animation.Play("Bounce3");
					pustena_animacija_dugmeta=false;
				}

				Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform==temp_transform)
					{
						if(hit.transform==dugme_back)
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							KlikNaDugmeBack();
						}
						
						else if(hit.transform==dugme_plus_dijamanti)
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							KlikNaDugmePlusDijamanti();
						}
						
						else if(hit.transform==dugme_plus_novcici)
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							KlikNaDugmePlusNovcici();
						}
						
						else if(hit.transform==slotovi_za_omogucene_misije[0].GetChild(0))
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							KlikNaGorePrviSkip();
						}
						
						else if(hit.transform==slotovi_za_omogucene_misije[1].GetChild(0))
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							KlikNaGoreDrugiSkip();
						}
						
						else if(hit.transform==slotovi_za_omogucene_misije[2].GetChild(0))
						{
							Kontroler_zvuka.SendMessage("Pusti_Zvuk_Dugme");
							KlikNaGoreTreciSkip();
						}
					}
				}
			}
		}

	}
	void KlikNaDoleDugmeBack(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme_back;
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDoleDugmePlusDijamanti(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme_plus_dijamanti.GetChild(0);
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDoleDugmePlusNovcici(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme_plus_novcici.GetChild(0);
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDolePrviSkip(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=slotovi_za_omogucene_misije[0].GetChild(0).GetChild(1);
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDoleDrugiSkip(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=slotovi_za_omogucene_misije[1].GetChild(0).GetChild(1);
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaDoleTreciSkip(){
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=slotovi_za_omogucene_misije[2].GetChild(0).GetChild(1);
		transform_koji_se_animira.animation["Bounce2"].time=0;
		transform_koji_se_animira.animation.Play("Bounce2");
	}
	void KlikNaGorePrviSkip(){
		if(misije[niz_indekasa_omogucenih_misija[0]].GetComponent<SkriptaZaMisije>().Collect_dugme.activeInHierarchy==true)
		{
			Kontroler_zvuka.SendMessage("Ispunjena_Misija");
			Nagradi_Igraca(niz_indekasa_omogucenih_misija[0]);
			slotovi_za_omogucene_misije[0].GetChild(0).animation.Play("NestajanjeMisije");
			dozvoljen_klik=false;
			StartCoroutine("NestajanjePrviSlot");

			if(!Tutorial.kraj_tutoriala)
			{
				if(Tutorial.korak_tutoriala==7){
					Tutorial_GO.SendMessage("Kliknuo_Na_Collect");
					crno_transparentno_za_tutorial.transform.localPosition= new Vector3(0f,2.41f,-2.5f);
					crno_transparentno_za_tutorial.transform.localScale= new Vector3(30.3f,11.88f,1.0f);
				}
				else
					if(Tutorial.korak_tutoriala==11){
						Tutorial_GO.SendMessage("Kliknuo_Na_Collect_Drugi_Put");
					}

				if(niz_indekasa_omogucenih_misija[0]==2){
					Tutorial_GO.SendMessage("Zavrsen_Tutorial");
				}
			}

			Prijavi_Flurry_Event(niz_indekasa_omogucenih_misija[0],"ostvarena");

			return;
		}
		else
		{
			if(broj_dijamanata>Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].broj_dijamanata_za_skip)
			{
				Kontroler_zvuka.SendMessage("Skipovana_Misija");
				broj_dijamanata-=Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].broj_dijamanata_za_skip;
				ZapamtiBrojNovcicaIDijamanata();
				OsveziTextBrojNovcicaIDijamanata();
				Nagradi_Igraca(niz_indekasa_omogucenih_misija[0]);
				slotovi_za_omogucene_misije[0].GetChild(0).animation.Play("NestajanjeMisije");
				dozvoljen_klik=false;
				StartCoroutine("NestajanjePrviSlot");

				if(!Tutorial.kraj_tutoriala)
				{
					if(niz_indekasa_omogucenih_misija[0]==2){
						Tutorial_GO.SendMessage("Zavrsen_Tutorial");
					}
				}

				Prijavi_Flurry_Event(niz_indekasa_omogucenih_misija[0],"skipovana");
				return;
			}
			else
			{
				KlikNaDugmePlusDijamanti();
				return;
			}
		}
	}
	
	void KlikNaGoreDrugiSkip(){
		if(misije[niz_indekasa_omogucenih_misija[1]].GetComponent<SkriptaZaMisije>().Collect_dugme.activeInHierarchy==true)
		{
			Kontroler_zvuka.SendMessage("Ispunjena_Misija");
			Nagradi_Igraca(niz_indekasa_omogucenih_misija[1]);
			slotovi_za_omogucene_misije[1].GetChild(0).animation.Play("NestajanjeMisije");
			dozvoljen_klik=false;
			StartCoroutine("NestajanjeDrugiSlot");

			if(!Tutorial.kraj_tutoriala)
			{
				if(niz_indekasa_omogucenih_misija[1]==2){
					Tutorial_GO.SendMessage("Zavrsen_Tutorial");
				}
			}

			Prijavi_Flurry_Event(niz_indekasa_omogucenih_misija[1],"ostvarena");

			return;
		}
		else
		{
			if(broj_dijamanata>Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].broj_dijamanata_za_skip)
			{
				Kontroler_zvuka.SendMessage("Skipovana_Misija");
				broj_dijamanata-=Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].broj_dijamanata_za_skip;
				ZapamtiBrojNovcicaIDijamanata();
				OsveziTextBrojNovcicaIDijamanata();
				Nagradi_Igraca(niz_indekasa_omogucenih_misija[1]);
				slotovi_za_omogucene_misije[1].GetChild(0).animation.Play("NestajanjeMisije");
				dozvoljen_klik=false;
				StartCoroutine("NestajanjeDrugiSlot");

				if(!Tutorial.kraj_tutoriala)
				{
					if(niz_indekasa_omogucenih_misija[1]==2){
						Tutorial_GO.SendMessage("Zavrsen_Tutorial");
					}
				}

				Prijavi_Flurry_Event(niz_indekasa_omogucenih_misija[1],"skipovana");

				return;
			}
			else
			{
				KlikNaDugmePlusDijamanti();
				return;
			}
		}
	}
	
	void KlikNaGoreTreciSkip(){
		if(misije[niz_indekasa_omogucenih_misija[2]].GetComponent<SkriptaZaMisije>().Collect_dugme.activeInHierarchy==true)
		{
			Kontroler_zvuka.SendMessage("Ispunjena_Misija");
			slotovi_za_omogucene_misije[2].GetChild(0).animation.Play("NestajanjeMisije");
			Nagradi_Igraca(niz_indekasa_omogucenih_misija[2]);
			dozvoljen_klik=false;
			StartCoroutine("NestajanjeTreciSlot");

			if(!Tutorial.kraj_tutoriala)
			{
				if(niz_indekasa_omogucenih_misija[2]==2){
					Tutorial_GO.SendMessage("Zavrsen_Tutorial");
				}
			}
			
			Prijavi_Flurry_Event(niz_indekasa_omogucenih_misija[2],"ostvarena");

			return;
		}
		else
		{
			if(broj_dijamanata>Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].broj_dijamanata_za_skip)
			{
				Kontroler_zvuka.SendMessage("Skipovana_Misija");
				broj_dijamanata-=Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].broj_dijamanata_za_skip;
				ZapamtiBrojNovcicaIDijamanata();
				OsveziTextBrojNovcicaIDijamanata();
				slotovi_za_omogucene_misije[2].GetChild(0).animation.Play("NestajanjeMisije");
				Nagradi_Igraca(niz_indekasa_omogucenih_misija[2]);
				dozvoljen_klik=false;
				StartCoroutine("NestajanjeTreciSlot");

				if(!Tutorial.kraj_tutoriala)
				{
					if(niz_indekasa_omogucenih_misija[2]==2){
						Tutorial_GO.SendMessage("Zavrsen_Tutorial");
					}
				}

				Prijavi_Flurry_Event(niz_indekasa_omogucenih_misija[2],"skipovana");

				return;
			}
			else
			{
				KlikNaDugmePlusDijamanti();
				return;
			}
		}
	}

	IEnumerator NestajanjePrviSlot ()
	{
		yield return new WaitForSeconds(slotovi_za_omogucene_misije[0].GetChild(0).animation["NestajanjeMisije"].length);

		misije[niz_indekasa_omogucenih_misija[0]].GetComponent<SkriptaZaMisije>().Collect_dugme.SetActive(false);
		misije[niz_indekasa_omogucenih_misija[0]].GetComponent<SkriptaZaMisije>().Skip_dugme.SetActive(true);

		int pom = niz_redosled_ostvarenih_misija[niz_redosled_ostvarenih_misija.Length-1];
		misije[pom].parent=slot_za_pomocnu_misiju;
		misije[pom].transform.localPosition=Vector3.zero;
		misije[pom].SendMessage("Inicijalizuj_Misiju");
		
		slotovi_za_omogucene_misije[1].animation.Play("Misija2NaGore");
		slotovi_za_omogucene_misije[2].animation.Play("Misija3NaGore");

		PomocnaMisija();
		
		yield return new WaitForSeconds(0.3f);

		PomocnaMisija2();

		misije[niz_indekasa_omogucenih_misija[0]].parent=HolderOstvareneMisije;
		Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].trenutno_ostvareno= Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].broj_potrebno_za_ostvarenje;

		bool one_time_misija=false;

		if(Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].one_time_misija)
		{
			one_time_misija=true;
		}

		if(one_time_misija==false)
		{
			for(int i=niz_redosled_ostvarenih_misija.Length-1;i>0;i--)
			{
				niz_redosled_ostvarenih_misija[i]=niz_redosled_ostvarenih_misija[i-1];
			}
			niz_redosled_ostvarenih_misija[0]=niz_indekasa_omogucenih_misija[0];
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih",niz_redosled_ostvarenih_misija);
			Glavna_Skripta_Za_Misije.Resetuj_Br_Ostvarenih(niz_redosled_ostvarenih_misija[0]);
		}
		else
		{
			System.Array.Resize(ref niz_redosled_ostvarenih_misija,niz_redosled_ostvarenih_misija.Length-1);
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih",niz_redosled_ostvarenih_misija);
		}


		Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].omogucena=false;

		Glavna_Skripta_Za_Misije.niz_indekasa_omogucenih_misija[0]=niz_indekasa_omogucenih_misija[1];
		niz_indekasa_omogucenih_misija[0]=niz_indekasa_omogucenih_misija[1];

		Glavna_Skripta_Za_Misije.niz_indekasa_omogucenih_misija[1]=niz_indekasa_omogucenih_misija[2];
		niz_indekasa_omogucenih_misija[1]=niz_indekasa_omogucenih_misija[2];

		Glavna_Skripta_Za_Misije.niz_indekasa_omogucenih_misija[2]=pom;
		niz_indekasa_omogucenih_misija[2]=pom;
		Glavna_Skripta_Za_Misije.opisi[pom].omogucena=true;

		slotovi_za_omogucene_misije[1].GetChild(0).parent= slotovi_za_omogucene_misije[0];
		slotovi_za_omogucene_misije[2].GetChild(0).parent= slotovi_za_omogucene_misije[1];
		slot_za_pomocnu_misiju.GetChild(0).parent= slotovi_za_omogucene_misije[2];

		for(int i=0;i<slotovi_za_omogucene_misije.Length;i++)
		{
			slotovi_za_omogucene_misije[i].GetChild(0).localPosition=Vector3.zero;
		}

		PostaviSlotoveNaOdgovarajucePozicije();

		ZapamtiNizIndekasaOmogucenihMisija();
		dozvoljen_klik=true;
		broj_ostvarenih_misija++;
		text_broj_ostvarenih_misija.text=broj_ostvarenih_misija.ToString();
		PlayerPrefs.SetInt("br_ostvarenih",broj_ostvarenih_misija);
		Osvezi_Misije();
	}

	IEnumerator NestajanjeDrugiSlot ()
	{
		yield return new WaitForSeconds(slotovi_za_omogucene_misije[1].GetChild(0).animation["NestajanjeMisije"].length);
		
		misije[niz_indekasa_omogucenih_misija[1]].GetComponent<SkriptaZaMisije>().Collect_dugme.SetActive(false);
		misije[niz_indekasa_omogucenih_misija[1]].GetComponent<SkriptaZaMisije>().Skip_dugme.SetActive(true);
		
		int pom = niz_redosled_ostvarenih_misija[niz_redosled_ostvarenih_misija.Length-1];
		misije[pom].parent=slot_za_pomocnu_misiju;
		misije[pom].transform.localPosition=Vector3.zero;
		misije[pom].SendMessage("Inicijalizuj_Misiju");

		slotovi_za_omogucene_misije[2].animation.Play("Misija3NaGore");

		PomocnaMisija();

		yield return new WaitForSeconds(0.3f);
		
		PomocnaMisija2();

		misije[niz_indekasa_omogucenih_misija[1]].parent=HolderOstvareneMisije;
		Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].trenutno_ostvareno= Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].broj_potrebno_za_ostvarenje;
		

		bool one_time_misija=false;
		
		if(Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].one_time_misija)
		{
			one_time_misija=true;
		}
		
		if(one_time_misija==false)
		{
			for(int i=niz_redosled_ostvarenih_misija.Length-1;i>0;i--)
			{
				niz_redosled_ostvarenih_misija[i]=niz_redosled_ostvarenih_misija[i-1];
			}
			niz_redosled_ostvarenih_misija[0]=niz_indekasa_omogucenih_misija[1];
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih",niz_redosled_ostvarenih_misija);
			Glavna_Skripta_Za_Misije.Resetuj_Br_Ostvarenih(niz_redosled_ostvarenih_misija[0]);
		}
		else
		{
			System.Array.Resize(ref niz_redosled_ostvarenih_misija,niz_redosled_ostvarenih_misija.Length-1);
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih",niz_redosled_ostvarenih_misija);
		}

		Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].omogucena=false;

		Glavna_Skripta_Za_Misije.niz_indekasa_omogucenih_misija[1]=niz_indekasa_omogucenih_misija[2];
		niz_indekasa_omogucenih_misija[1]=niz_indekasa_omogucenih_misija[2];

		Glavna_Skripta_Za_Misije.niz_indekasa_omogucenih_misija[2]=pom;
		niz_indekasa_omogucenih_misija[2]=pom;
		Glavna_Skripta_Za_Misije.opisi[pom].omogucena=true;

		slotovi_za_omogucene_misije[2].GetChild(0).parent= slotovi_za_omogucene_misije[1];
		slot_za_pomocnu_misiju.GetChild(0).parent= slotovi_za_omogucene_misije[2];
		
		for(int i=0;i<slotovi_za_omogucene_misije.Length;i++)
		{
			slotovi_za_omogucene_misije[i].GetChild(0).localPosition=Vector3.zero;
		}
		
		PostaviSlotoveNaOdgovarajucePozicije();
		
		ZapamtiNizIndekasaOmogucenihMisija();
		dozvoljen_klik=true;
		broj_ostvarenih_misija++;
		text_broj_ostvarenih_misija.text=broj_ostvarenih_misija.ToString();
		PlayerPrefs.SetInt("br_ostvarenih",broj_ostvarenih_misija);
		Osvezi_Misije();
	}

	IEnumerator NestajanjeTreciSlot ()
	{
		yield return new WaitForSeconds(slotovi_za_omogucene_misije[2].GetChild(0).animation["NestajanjeMisije"].length);
		
		misije[niz_indekasa_omogucenih_misija[2]].GetComponent<SkriptaZaMisije>().Collect_dugme.SetActive(false);
		misije[niz_indekasa_omogucenih_misija[2]].GetComponent<SkriptaZaMisije>().Skip_dugme.SetActive(true);
		
		int pom = niz_redosled_ostvarenih_misija[niz_redosled_ostvarenih_misija.Length-1];
		misije[pom].parent=slot_za_pomocnu_misiju;
		misije[pom].transform.localPosition=Vector3.zero;
		misije[pom].SendMessage("Inicijalizuj_Misiju");

		PomocnaMisija();
		
		yield return new WaitForSeconds(0.3f);
		
		PomocnaMisija2();

		misije[niz_indekasa_omogucenih_misija[2]].parent=HolderOstvareneMisije;
		Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].trenutno_ostvareno= Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].broj_potrebno_za_ostvarenje;
		
		
		bool one_time_misija=false;
		
		if(Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].one_time_misija)
		{
			one_time_misija=true;
		}
		
		if(one_time_misija==false)
		{
			for(int i=niz_redosled_ostvarenih_misija.Length-1;i>0;i--)
			{
				niz_redosled_ostvarenih_misija[i]=niz_redosled_ostvarenih_misija[i-1];
			}
			niz_redosled_ostvarenih_misija[0]=niz_indekasa_omogucenih_misija[2];
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih",niz_redosled_ostvarenih_misija);
			Glavna_Skripta_Za_Misije.Resetuj_Br_Ostvarenih(niz_redosled_ostvarenih_misija[0]);
		}
		else
		{
			System.Array.Resize(ref niz_redosled_ostvarenih_misija,niz_redosled_ostvarenih_misija.Length-1);
			PlayerPrefsX.SetIntArray("niz_redosled_ostvarenih",niz_redosled_ostvarenih_misija);
		}

		Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].omogucena=false;

		Glavna_Skripta_Za_Misije.niz_indekasa_omogucenih_misija[2]=pom;
		niz_indekasa_omogucenih_misija[2]=pom;
		Glavna_Skripta_Za_Misije.opisi[pom].omogucena=true;

		slot_za_pomocnu_misiju.GetChild(0).parent= slotovi_za_omogucene_misije[2];
		
		for(int i=0;i<slotovi_za_omogucene_misije.Length;i++)
		{
			slotovi_za_omogucene_misije[i].GetChild(0).localPosition=Vector3.zero;
		}
		
		PostaviSlotoveNaOdgovarajucePozicije();
		
		ZapamtiNizIndekasaOmogucenihMisija();
		dozvoljen_klik=true;
		broj_ostvarenih_misija++;
		text_broj_ostvarenih_misija.text=broj_ostvarenih_misija.ToString();
		PlayerPrefs.SetInt("br_ostvarenih",broj_ostvarenih_misija);
		Osvezi_Misije();
	}

	void PomocnaMisija(){
		slot_za_pomocnu_misiju.localPosition= new Vector3(0,-1.05f,0);
		slot_za_pomocnu_misiju.GetChild(0).animation["NestajanjeMisije"].time=slot_za_pomocnu_misiju.GetChild(0).animation["NestajanjeMisije"].length;
		slot_za_pomocnu_misiju.GetChild(0).animation["NestajanjeMisije"].speed=-1.5f;
		slot_za_pomocnu_misiju.GetChild(0).animation.Play("NestajanjeMisije");
	}

	void PomocnaMisija2(){
		slot_za_pomocnu_misiju.GetChild(0).animation["NestajanjeMisije"].time=0;
		slot_za_pomocnu_misiju.GetChild(0).animation["NestajanjeMisije"].speed=1.0f;
	}

	void PostaviSlotoveNaOdgovarajucePozicije(){
		slotovi_za_omogucene_misije[0].transform.localPosition= new Vector3(0,1.74f,0);
		slotovi_za_omogucene_misije[1].transform.localPosition= new Vector3(0,0.35f,0);
		slotovi_za_omogucene_misije[2].transform.localPosition= new Vector3(0,-1.05f,0);
		slot_za_pomocnu_misiju.transform.localPosition= new Vector3(0,-200,0);
	}
	
	public void ZapamtiNizIndekasaOmogucenihMisija(){
		PlayerPrefsX.SetIntArray("niz_omogucenih",niz_indekasa_omogucenih_misija);
	}

	void KlikNaDugmeBack(){

		if(!Tutorial.kraj_tutoriala)
		{
			if(Tutorial.korak_tutoriala==8)
			{
				Tutorial_GO.SendMessage("Kliknuo_Na_X_U_Missions");
			}
			else if(Tutorial.korak_tutoriala==12)
			{
				Tutorial_GO.SendMessage("Kliknuo_Na_X_Opet");
			}
		}

		GameControl.control.Save();
		StopCoroutine("KlikDugmeBackKorut");
		StartCoroutine("KlikDugmeBackKorut");
	}

	IEnumerator KlikDugmeBackKorut(){
		transform.animation["DijalogMissionsOdlazi"].time=0;
		transform.animation.Play("DijalogMissionsOdlazi");
		yield return new WaitForSeconds(transform.animation["DijalogMissionsOdlazi"].length);
		gameObject.SetActive(false);
	}

	void KlikNaDugmePlusDijamanti(){
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusDijamanti");
		KlikNaDugmeBack();
	}
	
	void KlikNaDugmePlusNovcici(){
		KontrolerInterfejsa.SendMessage("KlikNaDugmePlusNovcici");
		KlikNaDugmeBack();
	}

	void UcitajTrenutneMisije(){
		
	}
	
	void InicijalnoProveriMisije(){
		slotovi_za_omogucene_misije[0].transform.localPosition= new Vector3(0,1.74f,0);
		slotovi_za_omogucene_misije[1].transform.localPosition= new Vector3(0,0.35f,0);
		slotovi_za_omogucene_misije[2].transform.localPosition= new Vector3(0,-1.05f,0);
		slot_za_pomocnu_misiju.transform.localPosition= new Vector3(0,-200,0);

		niz_redosled_ostvarenih_misija=PlayerPrefsX.GetIntArray("niz_redosled_ostvarenih");
		niz_indekasa_omogucenih_misija=PlayerPrefsX.GetIntArray("niz_omogucenih");

		if(Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].trenutno_ostvareno>=
		   Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[0]].broj_potrebno_za_ostvarenje)
		{
			misije[niz_indekasa_omogucenih_misija[0]].GetComponent<SkriptaZaMisije>().Collect_dugme.SetActive(true);
			misije[niz_indekasa_omogucenih_misija[0]].GetComponent<SkriptaZaMisije>().Skip_dugme.SetActive(false);
		}
		if(Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].trenutno_ostvareno>=
		   Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[1]].broj_potrebno_za_ostvarenje)
		{
			misije[niz_indekasa_omogucenih_misija[1]].GetComponent<SkriptaZaMisije>().Collect_dugme.SetActive(true);
			misije[niz_indekasa_omogucenih_misija[1]].GetComponent<SkriptaZaMisije>().Skip_dugme.SetActive(false);
		}
		if(Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].trenutno_ostvareno>=
		   Glavna_Skripta_Za_Misije.opisi[niz_indekasa_omogucenih_misija[2]].broj_potrebno_za_ostvarenje)
		{
			misije[niz_indekasa_omogucenih_misija[2]].GetComponent<SkriptaZaMisije>().Collect_dugme.SetActive(true);
			misije[niz_indekasa_omogucenih_misija[2]].GetComponent<SkriptaZaMisije>().Skip_dugme.SetActive(false);
		}
		for(int i=0;i<niz_indekasa_omogucenih_misija.Length;i++)
		{
			misije[niz_indekasa_omogucenih_misija[i]].parent=slotovi_za_omogucene_misije[i];
			misije[niz_indekasa_omogucenih_misija[i]].localPosition=Vector3.zero;
		}
		
		broj_ostvarenih_misija=PlayerPrefs.GetInt("br_ostvarenih",0);
		text_broj_ostvarenih_misija.text=broj_ostvarenih_misija.ToString();
	}





	void Nagradi_Igraca(int indeks_misije){
		int nagradni_dijamanti=0;
		int nagradni_novcici=0;
		int nagradna_srca=0;
		int nagradni_xp = 0;
		
		nagradni_dijamanti=Glavna_Skripta_Za_Misije.opisi[indeks_misije].Nagrade.nagradni_dijamanti;
		nagradni_novcici=Glavna_Skripta_Za_Misije.opisi[indeks_misije].Nagrade.nagradni_novcici;
		nagradna_srca=Glavna_Skripta_Za_Misije.opisi[indeks_misije].Nagrade.nagradna_srca;
		nagradni_xp=Glavna_Skripta_Za_Misije.opisi[indeks_misije].Nagrade.nagradni_xp;

		broj_dijamanata+=nagradni_dijamanti;
		broj_novcica+=nagradni_novcici;
		broj_ozivljavanja+=nagradna_srca;
		if(nagradni_novcici>0)
		{
			Glavna_Skripta_Za_Misije.Izbroj_Novcice(nagradni_novcici);
		}
		Leveli_Glavna.SendMessage("DodajXP",nagradni_xp);
		ZapamtiBrojNovcicaIDijamanata();
		OsveziTextBrojNovcicaIDijamanata();
	}

	void Osvezi_Misije(){
		misije[niz_indekasa_omogucenih_misija[0]].SendMessage("Inicijalizuj_Misiju");
		misije[niz_indekasa_omogucenih_misija[1]].SendMessage("Inicijalizuj_Misiju");
		misije[niz_indekasa_omogucenih_misija[2]].SendMessage("Inicijalizuj_Misiju");
	}


	void StampajNizIntegera(int[] niz_integera, string ime_niza){
		string pom=string.Empty;
		for(int i=0;i<niz_integera.Length;i++)
		{
			pom=pom+" | "+niz_integera[i];
		}
		pom=pom+" | ";
		Debug.Log(ime_niza+" je : "+pom);
	}
	
	void StampajProveru(){
	}

	void Refreshuj_Tekstove(){
		naslov.RefreshMeshEditor();

	}

	void SkloniBedz(){
		broj_txt_bedz.Text="0";
		Notification_bedz.SetActive(false);
	}

	void Prijavi_Flurry_Event(int indeks_misije,string ostvarena_ili_skipovana){
		if(indeks_misije<70)
		{
			bool[] niz_ostvarenih=new bool[90];
			
			if(!PlayerPrefs.HasKey("ostvarene_misije_za_flurry"))
			{
				PlayerPrefs.SetInt("ostvarene_misije_za_flurry",1);
				PlayerPrefsX.SetBoolArray("ostvarene_misije_za_flurry_bool",niz_ostvarenih);
			}
			else
			{
				niz_ostvarenih=PlayerPrefsX.GetBoolArray("ostvarene_misije_za_flurry_bool");
			}

			if(niz_ostvarenih[indeks_misije]==false)
			{
				niz_ostvarenih[indeks_misije]=true;
				Komunikacija.Sistem.Flurry_Event("%-"+
				                                  (indeks_misije+1).ToString()+
				                                  "-Misija - "+ostvarena_ili_skipovana+" : "+
				                                  Glavna_Skripta_Za_Misije.opisi[indeks_misije].Naslov_misije+
				                                  " - "+Glavna_Skripta_Za_Misije.opisi[indeks_misije].opis_misije);
				PlayerPrefsX.SetBoolArray("ostvarene_misije_za_flurry_bool",niz_ostvarenih);
			}
		}
	}
}
