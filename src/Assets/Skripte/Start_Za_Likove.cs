/*
 * Spawns the playable character prefab whose index is saved as "zadnji_aktiviran_lik" and wires
 * scene references into scripts on its children. Aktiviraj_Izbor swaps characters: it asks the
 * current one to drop attached things, waits half a second, destroys it and spawns the new choice.
 */
using UnityEngine;
using System.Collections;

public class Start_Za_Likove : MonoBehaviour {

	GameObject Lik;
	public GameObject[] prefab_objekti;
	public GameObject Drager;
	public GameObject Kontroler_Health_obj;
	public GameObject Patos_obj;
	public Transform plafon;
	
	// Use this for initialization
	void Start () {
	
		Aktiviraj_Lika(PlayerPrefs.GetInt("zadnji_aktiviran_lik",0));
		
	}
	
	IEnumerator Cekaj_Pa_Aktiviraj(){
		yield return new WaitForSeconds(3);
		Aktiviraj_Lika(PlayerPrefs.GetInt("zadnji_aktiviran_lik",0));
	}
	
	void Aktiviraj_Lika(int indeks){
		
		// The index is saved before the prefab lookup, so the next Start spawns this same
		// character.
		PlayerPrefs.SetInt("zadnji_aktiviran_lik",indeks);
		
		Lik=Instantiate(prefab_objekti[indeks]) as GameObject;
		
		// Relies on the prefab layout: child 1 carries KontrolerLutke, and every child of child 2
		// carries Skripta_Oblacic.
		KontrolerLutke Skripta_Lik=Lik.transform.GetChild(1).GetComponent<KontrolerLutke>();
		Skripta_Lik.Dragger=Drager;
		Skripta_Lik.KontrolerHealth_obj=Kontroler_Health_obj;
		Skripta_Lik.Patos_obj=Patos_obj;
		
		for(int i=0;i<Lik.transform.GetChild(2).childCount;i++){
			
			Skripta_Oblacic Skripta_oblaci=Lik.transform.GetChild(2).GetChild(i).GetComponent<Skripta_Oblacic>();
			Skripta_oblaci.plafon=plafon;
			
		}
		
		Lik.SetActive(true);
	}
	
	void Aktiviraj_Izbor(int indeks){
		StartCoroutine("Unisti",indeks);
	}
	
	IEnumerator Unisti(int indeks){
		
		

		Lik.transform.GetChild(1).gameObject.SendMessage("SkloniNakaceneStvari");
			
        yield return new WaitForSeconds (0.5f);

		Destroy(Lik);
		
		// Choices passed to Aktiviraj_Izbor are one-based, so choice 1 spawns prefab 0.
		Aktiviraj_Lika(indeks-1);
	}
}
