/*
 * Runs a twenty-step, click-driven tutorial. The current step lives in the static korak_tutoriala,
 * and the static kraj_tutoriala is shared with other code. Start either restores the finished
 * state from PlayerPrefs or hides the main buttons and resumes from the saved step. Each step
 * handler sets a new step number and calls Proveri_Korak_Tutoriala_I_Nastavi, which hides all step
 * panels and shows the one for that step. Update turns matching mouse press and release pairs into
 * closing the current panel or, on the skip button, ending the tutorial. Zavrsen_Tutorial saves
 * completion, restores the buttons and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {
	

	public bool resetuj_sve;
	public bool preskoci_tutorial;
	
	public GameObject dugme_ozivi;
	public GameObject dugme_misije;
	public GameObject dugme_level;
	public GameObject dugme_inventar;
	public GameObject dugme_inventar_2;
	public GameObject Misije_Glavna;
	public GameObject KontrolerGlavniOruzja;
	public GameObject kontroler_Health;
	
	public Transform Dugme_Missions;
	public Transform Dugme_Skip_Tutorial;
	
	/// <summary>
	/// Transform hit by the last press that did not land on the skip button; a release over the
	/// same transform closes the current panel. Nothing here clears it, so it keeps the last such
	/// press.
	/// </summary>
	private Transform temp_transform;
	/// <summary>
	/// Set to the skip button when a press lands on it and to null when a press lands on anything
	/// else. A press that hits no collider leaves both fields unchanged.
	/// </summary>
	private Transform temp_transform_2;
	
	
	
	public GameObject Tutorial_Pocetak;
	
	
	
	/// <summary>
	/// Current step, 1 to 20 while running; 21 or any value outside 1..20 makes the dispatcher
	/// finish the tutorial. Being static, it keeps its value across instances and scene loads
	/// within one run.
	/// </summary>
	public static int korak_tutoriala = 1;
	
	/// <summary>
	/// Start sets this false only while a tutorial is in progress; Zavrsen_Tutorial and the
	/// finished branch of Start set it true.
	/// </summary>
	public static bool kraj_tutoriala = true;
	
	/// <summary>
	/// Guards Kliknuo_Na_Lika so the first panel is dismissed and the seven-second timer started
	/// once per instance.
	/// </summary>
	private bool kliknuo;
	
	void Start() {
		
		// Only Zavrsen_Tutorial writes this key, so its presence means the tutorial was finished
		// or skipped earlier; its value is never read.
		if (PlayerPrefs.HasKey("tutorial_zavrsen")){
			kraj_tutoriala = true;
			Misije_Glavna.SetActive(true);
			// Deactivating the skip button's grandparent hides the button together with everything
			// else under that ancestor.
			Dugme_Skip_Tutorial.parent.parent.gameObject.SetActive(false);
			dugme_ozivi.SetActive(true);
			dugme_misije.SetActive(true);
			dugme_level.SetActive(true);
			// Only one of the two inventory buttons is used, chosen by
			// SrediInterfejs.varijanta_ratio: dugme_inventar_2 only when it equals 5.
			if (SrediInterfejs.varijanta_ratio != 5){
				dugme_inventar.SetActive(true);
			}
			if (SrediInterfejs.varijanta_ratio == 5){
				dugme_inventar_2.SetActive(true);
			}
			// Deactivating this object also stops Update, so no clicks are handled after
			// completion.
			this.gameObject.SetActive(false);
		}
		else {
			Dugme_Skip_Tutorial.transform.localPosition = new Vector3(0,-5,0);
			dugme_ozivi.SetActive(false);
			dugme_misije.SetActive(false);
			dugme_level.SetActive(false);
			if (SrediInterfejs.varijanta_ratio != 5){
				dugme_inventar.SetActive(false);
			}
			else {
				dugme_inventar_2.SetActive(false);
			}
			kraj_tutoriala = false;
			// Resumes from the saved step, defaulting to 1. Within this class the key is only
			// written as 1 or 21, so a saved 21 makes the dispatcher call Zavrsen_Tutorial at
			// once.
			korak_tutoriala = PlayerPrefs.GetInt("Korak_tut", 1);
			Misije_Glavna.SetActive(true);
			
			
			
			Proveri_Korak_Tutoriala_I_Nastavi();
		}
	}
	
	
	int indeks_za_luk_i_strelu = 87;
	private void Aktiviraj_Luk_I_Strelu(){
		// SendMessage without options requires a receiver, so Unity logs an error if nothing on
		// KontrolerGlavniOruzja handles PromeniOruzjeParam.
		KontrolerGlavniOruzja.SendMessage("PromeniOruzjeParam", indeks_za_luk_i_strelu);
	}
	
	//////////////////////////////////////
	void Update() {
		// A click is split into press and release, so an action fires only when the pointer is
		// released over the collider it was pressed on.
		if (Input.GetMouseButtonDown(0)){
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			// The ray goes from the main camera into 3D physics, so only objects with colliders
			// react; a miss changes nothing.
			if(Physics.Raycast(ray, out hit)){
				if (hit.transform == Dugme_Skip_Tutorial){
					temp_transform_2 = Dugme_Skip_Tutorial;
				}
				else
				{
					temp_transform_2 = null;
					temp_transform = hit.transform;
					// At step 4 the panel is dismissed on press already, and a release over the
					// same object calls Iskljuci_Tablu a second time.
					if (korak_tutoriala == 4){
						Iskljuci_Tablu();
			
					}
				}
			}
		}
		
		if (Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				// Both the press and the release must land on the skip button for the tutorial to
				// end, whatever the current step is.
				if (hit.transform == Dugme_Skip_Tutorial && temp_transform_2 != null && temp_transform_2 == Dugme_Skip_Tutorial){
					Zavrsen_Tutorial();
				}
				
				// Any other collider pressed and released on counts as a tap that closes the
				// current step's panel.
				if (temp_transform != null && hit.transform == temp_transform){
					Iskljuci_Tablu();
		
				}				
			}
			
		}
	}
	
	///////////////////////////////////
	
	public void Aktiviraj_Pohvalnu_tablu(){
		// DontRequireReceiver means nothing happens if the step 4 panel has no Pohvalna_Tabla_4
		// handler; the next method does the same for step 16.
		Tutorial_Cetvrti_Korak.SendMessage("Pohvalna_Tabla_4", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Aktiviraj_Pohvalnu_tablu_2(){
		Tutorial_Sesnaesti_Korak.SendMessage("Pohvalna_Tabla_16", SendMessageOptions.DontRequireReceiver);
	}
	
	///////////////////////////////
	
	
	private void Iskljuci_Tablu(){
		
		// Asks the current step's panel to run Skloni_Tablu_Posle with a number argument. Steps 1,
		// 9, 10, 11 and values outside 2..20 match no case, so a tap there tells no panel
		// anything.
		switch(korak_tutoriala){
			
		case 2:
			Tutorial_Drugi_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
			
		case 3:
			Tutorial_Treci_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 4:
			// Step 4 is the only case that passes 2 instead of 1.
			Tutorial_Cetvrti_Korak.SendMessage("Skloni_Tablu_Posle", 2, SendMessageOptions.DontRequireReceiver); 
			break;
		case 5:
			Tutorial_Peti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 6:
			Tutorial_Sesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 7:
			Tutorial_Sedmi_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 8:
			Tutorial_Osmi_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 12:
			Tutorial_Dvanaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 13:
			Tutorial_Trinaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 14:
			Tutorial_Cetrnaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 15:
			Tutorial_Petnaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 16:
			Tutorial_Sesnaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 17:
			Tutorial_Sedamnaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		
		case 18:
			Tutorial_Osamnaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 19:
			Tutorial_Devetnaesti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		case 20:
			Tutorial_Dvadeseti_Korak.SendMessage("Skloni_Tablu_Posle", 1, SendMessageOptions.DontRequireReceiver); 
			break;
		
		}
		
		
	}
	
	
	///////////////////////////////////////
	

	
	private void Zavrsen_Tutorial(){
		// Arriving with step 21 is logged as a regular finish and any other step as a skip. This
		// is why Kliknuo_Assemble sets 21 before dispatching.
		if (korak_tutoriala == 21){
			Komunikacija.Sistem.Flurry_Event("#-!!!-Tutorial - Kraj_tutoriala_regularno");
		}
		else {
			Komunikacija.Sistem.Flurry_Event("#-999-Tutorial - Skipovan_tutorial");
		}
		
		// The step is forced to 21 and saved. A later Start that somehow lacked the
		// tutorial_zavrsen key would still finish at once through the dispatcher's default case.
		korak_tutoriala = 21;
		PlayerPrefs.SetInt("Korak_tut", korak_tutoriala);
		
		Dugme_Skip_Tutorial.parent.parent.gameObject.SetActive(false);
		// In Start, this key alone decides that the tutorial is bypassed on later launches.
		PlayerPrefs.SetInt("tutorial_zavrsen", 1);
		kraj_tutoriala = true;
		dugme_ozivi.SetActive(true);
		dugme_misije.SetActive(true);
		dugme_level.SetActive(true);
		if (SrediInterfejs.varijanta_ratio != 5){
			dugme_inventar.SetActive(true);
		}
		else {
			dugme_inventar_2.SetActive(true);
		}
		// Sent without DontRequireReceiver, so Misije_Glavna is expected to handle Misija_I_rb_3.
		Misije_Glavna.SendMessage("Misija_I_rb_3", 1);
		
		Debug.Log("Tutorial.cs -------> void Zavrsen_Tutorial()");
		Komunikacija.Sistem.Proveri_Video();
		Komunikacija.Sistem.Proveri_Net_Za_Daily_Bonus();
		// Deactivation comes last so the calls above still run; Update stops afterwards.
		this.gameObject.SetActive(false);
	}
	///////////////
	void Proveri_Korak_Tutoriala_I_Nastavi(){
		
		// Maps the step number to the method that shows its panel; the default case covers 21 and
		// any other value outside 1..20 by finishing the tutorial.
		switch(korak_tutoriala){
			
		case 1:
			Aktiviraj_Pocetak_Tutoriala();
			break;
		case 2:
			Aktiviraj_Drugi_Korak();
			break;
		case 3:
			Aktiviraj_Treci_Korak();
			break;
		case 4:
			Aktiviraj_Cetvrti_Korak();
			break;
		case 5:
			Aktiviraj_Peti_Korak();
			break;
		case 6:
			Aktiviraj_Sesti_Korak();
			break;
		case 7:
			Aktiviraj_Sedmi_Korak();
			break;
		case 8:
			Aktiviraj_Osmi_Korak();
			break;
		case 9:
			Aktiviraj_Deveti_Korak();
			break;
		case 10:
			Aktiviraj_Deseti_Korak();
			break;
		case 11:
			Aktiviraj_Jedanaesti_Korak();
			break;
		case 12:
			Aktiviraj_Dvanaesti_Korak();
			break;
		case 13:
			Aktiviraj_Trinaesti_Korak();
			break;
		case 14:
			Aktiviraj_Cetrnaesti_Korak();
			break;
		case 15:
			Aktiviraj_Petnaesti_Korak();
			break;
		case 16:
			Aktiviraj_Sesnaesti_Korak();
			break;
		case 17:
			Aktiviraj_Sedamnaesti_Korak();
			break;
		
		case 18:
			Aktiviraj_Osamnaesti_Korak();
			break;
		case 19:
			Aktiviraj_Devetnaesti_Korak();
			break;
		case 20:
			Aktiviraj_Dvadeseti_Korak();
			break;
		default:
			Zavrsen_Tutorial();
			break;
		
		}
		
		// From step 15 on, the skip button stays hidden. After Zavrsen_Tutorial its ancestor is
		// already inactive, so activeInHierarchy is false and this does nothing.
		if (korak_tutoriala > 14 && Dugme_Skip_Tutorial.gameObject.activeInHierarchy == true){
			Dugme_Skip_Tutorial.gameObject.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Hides Tutorial_Pocetak and the panels for steps 2 to 20, so only the panel activated next is
	/// visible. A panel that is active itself but sits under an inactive parent fails the check and
	/// is left as is.
	/// </summary>
	void DeaktivirajTutoriale(){
		if (Tutorial_Pocetak.activeInHierarchy){
			Tutorial_Pocetak.SetActive(false);
		}
		
		if (Tutorial_Drugi_Korak.activeInHierarchy){
			Tutorial_Drugi_Korak.SetActive(false);
		}
		
		if (Tutorial_Treci_Korak.activeInHierarchy){
			Tutorial_Treci_Korak.SetActive(false);
		}
		if (Tutorial_Cetvrti_Korak.activeInHierarchy){
			Tutorial_Cetvrti_Korak.SetActive(false);
		}
		if (Tutorial_Peti_Korak.activeInHierarchy){
			Tutorial_Peti_Korak.SetActive(false);
		}
		if (Tutorial_Sesti_Korak.activeInHierarchy){
			Tutorial_Sesti_Korak.SetActive(false);
		}
		if (Tutorial_Sedmi_Korak.activeInHierarchy){
			Tutorial_Sedmi_Korak.SetActive(false);
		}
		if (Tutorial_Osmi_Korak.activeInHierarchy){
			Tutorial_Osmi_Korak.SetActive(false);
		}
		if (Tutorial_Deveti_Korak.activeInHierarchy){
			Tutorial_Deveti_Korak.SetActive(false);
		}
		if (Tutorial_Deseti_Korak.activeInHierarchy){
			Tutorial_Deseti_Korak.SetActive(false);
		}
		if (Tutorial_Jedanaesti_Korak.activeInHierarchy){
			Tutorial_Jedanaesti_Korak.SetActive(false);
		}
		if (Tutorial_Dvanaesti_Korak.activeInHierarchy){
			Tutorial_Dvanaesti_Korak.SetActive(false);
		}
		if (Tutorial_Trinaesti_Korak.activeInHierarchy){
			Tutorial_Trinaesti_Korak.SetActive(false);
		}
		if (Tutorial_Cetrnaesti_Korak.activeInHierarchy){
			Tutorial_Cetrnaesti_Korak.SetActive(false);
		}
		if (Tutorial_Petnaesti_Korak.activeInHierarchy){
			Tutorial_Petnaesti_Korak.SetActive(false);
		}
		if (Tutorial_Sesnaesti_Korak.activeInHierarchy){
			Tutorial_Sesnaesti_Korak.SetActive(false);
		}
		if (Tutorial_Sedamnaesti_Korak.activeInHierarchy){
			Tutorial_Sedamnaesti_Korak.SetActive(false);
		}
		if (Tutorial_Osamnaesti_Korak.activeInHierarchy){
			Tutorial_Osamnaesti_Korak.SetActive(false);
		}
		if (Tutorial_Devetnaesti_Korak.activeInHierarchy){
			Tutorial_Devetnaesti_Korak.SetActive(false);
		}
		if (Tutorial_Dvadeseti_Korak.activeInHierarchy){
			Tutorial_Dvadeseti_Korak.SetActive(false);
		}
		
	}
	
	//////////////////////////////////
	
	void Aktiviraj_Disklejmer(){
	}
	
	void Kliknuo_Na_Agree(){
		// Restarts at step 1, saves it, then shows the first panel.
		korak_tutoriala = 1;
		PlayerPrefs.SetInt("Korak_tut", korak_tutoriala);
		Proveri_Korak_Tutoriala_I_Nastavi();
	}
	 
	/////
	
	void Aktiviraj_Pocetak_Tutoriala(){
		Tutorial_Pocetak.SetActive(true);
	}
	
	void Kliknuo_Na_Lika(){
		if (!kliknuo){
			// The first panel is told to close with argument 3; unlike the calls in
			// Iskljuci_Tablu, this SendMessage requires a receiver.
			Tutorial_Pocetak.SendMessage("Skloni_Tablu_Posle", 3);
			kliknuo = true;
			// Started by name, so the same string can stop it. Step 2 begins seven seconds later
			// regardless of other input.
			StartCoroutine("Cekaj_Na_Drugi_Korak");
			Komunikacija.Sistem.Flurry_Event("#-1-Tutorial - Kliknuo_na_lika");
		}
	}
	
	private IEnumerator Cekaj_Na_Drugi_Korak(){
		
		yield return new WaitForSeconds(7);
		// As with every step from 2 to 20, the new step is kept in memory only and the saved value
		// is left untouched.
		korak_tutoriala = 2;
		Proveri_Korak_Tutoriala_I_Nastavi();
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Drugi_Korak;
	
	void Aktiviraj_Drugi_Korak(){
		DeaktivirajTutoriale();
		
		// Step 2 reveals whichever inventory button variant varijanta_ratio selects.
		if (SrediInterfejs.varijanta_ratio != 5){
			dugme_inventar.SetActive(true);
		}
		else {
			dugme_inventar_2.SetActive(true);
		}
		
		Tutorial_Drugi_Korak.SetActive(true);
	}
	
	void Kliknuo_Menu(){
		// No handler checks the current step, so a message like this moves the tutorial to its
		// step from wherever it is. Each handler dispatches first and logs its analytics event
		// afterwards.
		korak_tutoriala = 3;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-2-Tutorial - Usao_u_meni");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Treci_Korak;
	
	
	void Aktiviraj_Treci_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Treci_Korak.SetActive(true);
		
	}
	
	void Kliknuo_Luk_I_Strelu(){
		korak_tutoriala = 4;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-3-Tutorial - Selektovao_luk_i_strelu");
	}
	//////////////////////////////////////////
	public GameObject Tutorial_Cetvrti_Korak;
	
	void Aktiviraj_Cetvrti_Korak(){
		DeaktivirajTutoriale();
		// Step 4 hides the inventory button again while its panel is shown; step 13 brings it
		// back.
		if (SrediInterfejs.varijanta_ratio != 5){
			dugme_inventar.SetActive(false);
		}
		if (SrediInterfejs.varijanta_ratio == 5){
			dugme_inventar_2.SetActive(false);
		}
		Tutorial_Cetvrti_Korak.SetActive(true);
	}
	
	void Ubio_Hitlera(){
		korak_tutoriala = 5;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-4-Tutorial - Ubio_diktatora_prvi_put");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Peti_Korak;
	
	void Aktiviraj_Peti_Korak(){
		DeaktivirajTutoriale();
		// Step 5 is where the revive button first appears.
		dugme_ozivi.SetActive(true);
		Tutorial_Peti_Korak.SetActive(true);
	}
	
	void Oziveo_Hitlera(){
		korak_tutoriala = 6;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-5-Tutorial - Oziveo_diktatora_prvi_put");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Sesti_Korak;
	
	void Aktiviraj_Sesti_Korak(){
		DeaktivirajTutoriale();	
		// Step 6 reveals the missions and level buttons, so all main buttons are now visible.
		dugme_misije.SetActive(true);
		dugme_level.SetActive(true);
		Tutorial_Sesti_Korak.SetActive(true);
	}
	
	void Kliknuo_Na_Missions(){
		korak_tutoriala = 7;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-6-Tutorial - Usao_u_missions");
	}
	//////////////////////////////////////////
	public GameObject Tutorial_Sedmi_Korak;
	
	void Aktiviraj_Sedmi_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Sedmi_Korak.SetActive(true);
	}
	
	void Kliknuo_Na_Collect(){
		korak_tutoriala = 8;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-7-Tutorial - Skupio_nagradu_za_prvu_misiju");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Osmi_Korak;
	
	void Aktiviraj_Osmi_Korak(){
		DeaktivirajTutoriale();	
		Tutorial_Osmi_Korak.SetActive(true);
	}
	
	
	void Kliknuo_Na_X_U_Missions(){
		// Leaving missions here jumps from 8 straight to 13, so steps 9 to 12 are reached only
		// through their own handlers.
		korak_tutoriala = 13;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-8-Tutorial - Izasao_iz_missions");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Deveti_Korak;
	
	void Aktiviraj_Deveti_Korak(){
		DeaktivirajTutoriale();		
		Tutorial_Deveti_Korak.SetActive(true);
	}
	
	void Ubijen_Ponovo(){
		// This handler and the next three, covering steps 10 to 13, log no analytics event.
		korak_tutoriala = 10;
		Proveri_Korak_Tutoriala_I_Nastavi();
	}

	//////////////////////////////////////////
	
	public GameObject Tutorial_Deseti_Korak;
	
	void Aktiviraj_Deseti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Deseti_Korak.SetActive(true);
	}
	
	void Kliknuo_Na_Missions_Drugi_Put(){
		korak_tutoriala = 11;
		Proveri_Korak_Tutoriala_I_Nastavi();
	}
	//////////////////////////////////////////
	public GameObject Tutorial_Jedanaesti_Korak;
	
	void Aktiviraj_Jedanaesti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Jedanaesti_Korak.SetActive(true);
	}
	
	void Kliknuo_Na_Collect_Drugi_Put(){
		korak_tutoriala = 12;
		Proveri_Korak_Tutoriala_I_Nastavi();
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Dvanaesti_Korak;
	
	void Aktiviraj_Dvanaesti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Dvanaesti_Korak.SetActive(true);
	}
	
	void Kliknuo_Na_X_Opet(){
		// Ends that chain on the same step 13 that Kliknuo_Na_X_U_Missions jumps to.
		korak_tutoriala = 13;
		Proveri_Korak_Tutoriala_I_Nastavi();
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Trinaesti_Korak;
	
	void Aktiviraj_Trinaesti_Korak(){
		DeaktivirajTutoriale();
		// Restores the inventory button that step 4 hid.
		if (SrediInterfejs.varijanta_ratio != 5){
			dugme_inventar.SetActive(true);
		}
		if (SrediInterfejs.varijanta_ratio == 5){
			dugme_inventar_2.SetActive(true);
		}
		Tutorial_Trinaesti_Korak.SetActive(true);
	}
	
	void Kliknuo_Menu_Za_Upgrade(){
		korak_tutoriala = 14;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-9-Tutorial - Usao_u_meni_");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Cetrnaesti_Korak;
	
	void Aktiviraj_Cetrnaesti_Korak(){
		DeaktivirajTutoriale();	
		Tutorial_Cetrnaesti_Korak.SetActive(true);
	}
	
	
	void Kliknuo_Na_Dugme_Upgrade(){
		// Reaching 15 also makes the dispatcher hide the skip button.
		korak_tutoriala = 15;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-10-Tutorial - Usao_u_upgrade_mod");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Petnaesti_Korak;
	
	void Aktiviraj_Petnaesti_Korak(){
		DeaktivirajTutoriale();		
		Tutorial_Petnaesti_Korak.SetActive(true);
	}
	
	void Kliknuo_Na_Upgrade_Oruzja(){
		korak_tutoriala = 16;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-11-Tutorial - Upgrade_ovao_luk_i_strelu");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Sesnaesti_Korak;
	
	void Aktiviraj_Sesnaesti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Sesnaesti_Korak.SetActive(true);
	}
	
	void Ubio_lika_Treci_Put(){
		korak_tutoriala = 17;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-12-Tutorial - Ubio_diktatora_upgrade-ovanim_oruzjem");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Sedamnaesti_Korak;
	
	void Aktiviraj_Sedamnaesti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Sedamnaesti_Korak.SetActive(true);
	}
	
	
	void Kliknuto_Drvo(){
		korak_tutoriala = 18;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-13-Tutorial - Kliknuo_na_item_koji_je_ispao_i_usao_u_Items");
	}
	
	
	
	
	
	//////////////////////////////////////////
	public GameObject Tutorial_Osamnaesti_Korak;
	
	void Aktiviraj_Osamnaesti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Osamnaesti_Korak.SetActive(true);
	}
	
	
	void Kliknuto_Weapons(){
		korak_tutoriala = 19;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-14-Tutorial - Iz_Items_otisao_u_Weapons");
	}
	
	//////////////////////////////////////////
	public GameObject Tutorial_Devetnaesti_Korak;
	
	void Aktiviraj_Devetnaesti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Devetnaesti_Korak.SetActive(true);
	}
	
	
	void Kliknuto_Crafting(){
		korak_tutoriala = 20;
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-15-Tutorial - Kliknuo_na_luk_i_strelu_i_pojavio_se_Crafting_dijalog");
	}
	
	
	//////////////////////////////////////////
	public GameObject Tutorial_Dvadeseti_Korak;
	
	void Aktiviraj_Dvadeseti_Korak(){
		DeaktivirajTutoriale();
		Tutorial_Dvadeseti_Korak.SetActive(true);
	}
	
	
	void Kliknuo_Assemble(){
		// This is the only step handler that saves its step. Since 21 has no case, the dispatch
		// goes to Zavrsen_Tutorial, which logs a regular finish and deactivates this object. The
		// analytics event below is still sent, because deactivation does not stop this method.
		korak_tutoriala = 21;
		PlayerPrefs.SetInt("Korak_tut", korak_tutoriala);
		Proveri_Korak_Tutoriala_I_Nastavi();
		Komunikacija.Sistem.Flurry_Event("#-16-Tutorial - Craft-uje_oruzje");
	}
	
}
