/*
 * Shows a countdown from interfejs_skripta.potrebno_vreme_za_sklapanje[indeks] in the child text,
 * refreshed once per granicno_vreme seconds, and deactivates itself when the value is zero or
 * below.
 */
using UnityEngine;

public class Skripta_za_interfejs_tajmere_likovi : MonoBehaviour {

	private EasyFontTextMesh tekst;
	public Kontroler_Likovi_interfejs interfejs_skripta;
	public int indeks;
	private float vreme;
	private int vreme_za_parsiranje;
	private float granicno_vreme = 1.0f;
	
	void Start () {
		tekst = transform.GetChild(0).GetComponent<EasyFontTextMesh>();
	}

	void Update () {
		if(vreme < Time.time) {
			Osvezi_vreme();
		}
	}
	
	private void Osvezi_vreme() {
		vreme = Time.time + granicno_vreme;
		Parsiraj_Vreme();
	}
	
	private void Parsiraj_Vreme() {
		// The cast drops fractional seconds, so 0.9 counts as 0 and hides the timer.
		vreme_za_parsiranje = (int)interfejs_skripta.potrebno_vreme_za_sklapanje[indeks];
		if(vreme_za_parsiranje <= 0) {
		gameObject.SetActive(false);
		} else {
			int sati;
			int minuti;
			int sekunde;
			
			// Example: 3725 gives 1 h, a remainder of 125 gives 2 m and 5 s, and the text shows
			// "1h 2m " without seconds.
			sati = vreme_za_parsiranje / (3600);
			int poslednjih3600 = vreme_za_parsiranje % 3600;
			
			minuti = poslednjih3600 / 60;
			int poslednjih60 = poslednjih3600 % 60;
			
			sekunde = poslednjih60;
			
			if(sati != 0) {
				tekst.Text = sati.ToString()+"h "+minuti.ToString()+"m ";
			} else if(minuti != 0) {
				tekst.Text = minuti.ToString()+"m "+sekunde+"s";
			} else {
				tekst.Text = sekunde.ToString()+"s";
			}
		
			tekst.RefreshMeshEditor();
		}
	}
}
