/*
 * On start, hides the free-coins button and moves every button right by offset world units, so x
 * 1.0 becomes 3.0 with the default.
 */
using UnityEngine;

public class RasporedDugmicaAndroid : MonoBehaviour {

	public Transform[] dugmici;
	public GameObject dugme_free_coins;
	public float offset = 2.0f;
	
	void Start () {
		dugme_free_coins.SetActive(false);
		
		for(int i=0; i<dugmici.Length; i++) {
			dugmici[i].transform.position = new Vector3(dugmici[i].transform.position.x+offset,dugmici[i].transform.position.y,dugmici[i].transform.position.z);
		}
	}
	
	void Update () {
	
	}
}
