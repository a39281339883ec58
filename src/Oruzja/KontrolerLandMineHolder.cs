/*
 * Lays out a set of mines at random, non-overlapping x slots across the screen and keeps the
 * number still live in a static count. On enable it clears any mines still parented to it and lays
 * a fresh set. Mines call PostaviMineSaCekom to get a new set one second after the last one is
 * gone.
 */
using UnityEngine;
using System.Collections;

public class KontrolerLandMineHolder : MonoBehaviour {

	public Transform paterFamilias;
	public Transform[] nizMunicije;
	public static int broj_mina=0;
	public float polovina_sirine_mine=5;
	void Start () {
	
	}
	void OnEnable () {
		if (paterFamilias.childCount > 0) {
			// Counting down keeps the indices valid if Eksplozija moves each child away from
			// paterFamilias.
			for(int i=paterFamilias.childCount-1;i>-1;i--){
				paterFamilias.GetChild(i).GetComponent<KontrolerLandMineAmmo>().Eksplozija();
			}
			PostaviMine();
		}else if(broj_mina==0){
			PostaviMine();
		}
	}
	IEnumerator PostaviUpgrade (){
		yield return new WaitForSeconds(1);
		PostaviMine();			
	}
	void PostaviMine () {
		broj_mina=nizMunicije.Length;
		Vector3 pozicija_aktivne_mine=new Vector3(0,0,0);
		float temp_random=Random.Range(0f,polovina_sirine_mine);
		float donja_leva_granica=Podesavanja.donjeLevoCose.x + polovina_sirine_mine;
		float gornja_desna_granica=Podesavanja.gornjeDesnoCose.x;
		float razlika = (gornja_desna_granica - donja_leva_granica);
		// The slot count is the usable width divided by the slot width 2*polovina_sirine_mine,
		// raised to at least one more than the mine count.
		int broj_tacaka=(int)(razlika/(2*polovina_sirine_mine));
		if (broj_tacaka - 1 < broj_mina) {
			broj_tacaka=broj_mina + 1;
		}
		int[] niz_pozicija=new int[broj_tacaka];
		for(int i=0;i<niz_pozicija.Length;i++){
			niz_pozicija[i]=i;
		}
		// Partial shuffle: each pick takes a random unused slot and moves the last unused slot
		// into its place, so no two mines share a slot. Example: left edge -50, half width 5,
		// offset 2 and slot 3 give x = 2 - 45 + 30 = -13.
		for (int i = 0; i < broj_mina; i++) {
			int pom=Random.Range(0,niz_pozicija.Length-i);
			int random_broj=niz_pozicija[pom];
			float donja_leva_granica_aktivne_mine=temp_random+donja_leva_granica+random_broj*2*polovina_sirine_mine;
			pozicija_aktivne_mine.x=donja_leva_granica_aktivne_mine;
			// Only x is randomized; y and z keep each mine's current values.
			pozicija_aktivne_mine.y=nizMunicije[i].position.y;
			pozicija_aktivne_mine.z=nizMunicije[i].position.z;
			niz_pozicija[pom]=niz_pozicija[niz_pozicija.Length - 1 - i];
			niz_pozicija[niz_pozicija.Length - 1 - i]=-1;
			nizMunicije[i].position=pozicija_aktivne_mine;
			nizMunicije[i].parent=paterFamilias;
			nizMunicije[i].gameObject.SetActive(true);
		}
	}
	void PostaviMineSaCekom () {
		StartCoroutine (Sacekaj_pa_postavi_nove ());
	}
	IEnumerator Sacekaj_pa_postavi_nove () {
		yield return new WaitForSeconds(1);
		PostaviMine ();
	}
}
