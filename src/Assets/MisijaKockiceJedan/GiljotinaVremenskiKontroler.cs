/*
 * Limits how long a guillotine stays in the scene. When enabled it restores the two blade children
 * to their starting local positions, rewinds the "Giljotina_kloc" animation and starts Zivot,
 * which after vreme_trajanja_giljotine seconds repeats that reset and disables the object. Start
 * records the starting positions, so the reset in OnEnable waits until Start has run once.
 */
using UnityEngine;
using System.Collections;

public class GiljotinaVremenskiKontroler : MonoBehaviour {
	private bool inicijalizovana = false;
	public GameObject sekac;
	public float vreme_trajanja_giljotine = 8f;
	private Vector3 lok_pozicija_nultog_seciva = new Vector3(0f, 0f, 0f);
	private Vector3 lok_pozicija_prvog_seciva = new Vector3(0f, 0f, 0f);
	// Use this for initialization
	void Start () {
        lok_pozicija_nultog_seciva = transform.GetChild(0).GetChild(0).transform.localPosition;
        lok_pozicija_prvog_seciva = transform.GetChild(0).GetChild(1).transform.localPosition;
        inicijalizovana = true;
	}
	
	void OnEnable()
	{
		// On the first enable Start has not run yet, so the stored positions are still zero and
		// must not be applied.
		if (inicijalizovana) {
			transform.GetChild (0).GetChild (0).transform.localPosition = lok_pozicija_nultog_seciva;
			transform.GetChild (0).GetChild (1).transform.localPosition = lok_pozicija_prvog_seciva;
			sekac.SendMessage ("ResetovanoStanje");
		}
		transform.GetChild(0).animation["Giljotina_kloc"].time = 0f;
		// Stopping first keeps an older timer from disabling a re-enabled guillotine early.
		StopCoroutine("Zivot");
        StartCoroutine("Zivot");
	}
	
	private IEnumerator Zivot()
	{
		yield return new WaitForSeconds(vreme_trajanja_giljotine);
		transform.GetChild(0).GetChild(0).transform.localPosition = lok_pozicija_nultog_seciva;
		transform.GetChild(0).GetChild(1).transform.localPosition = lok_pozicija_prvog_seciva;
		transform.GetChild(0).animation["Giljotina_kloc"].time = 0f;
		this.gameObject.SetActive(false);
	}
}
