using UnityEngine;

public class RandomizatorZaMetakZaBlunderbuss : MonoBehaviour {

	public GameObject Blunderbuss_reci;
	public GameObject Blunderbuss_cvetic;
	// Use this for initialization
	void Start () {
		
		int randomizator=Random.Range(0,2);//jer int max je ekskluzivni
		
		if(randomizator==0){ //reci
			
			Blunderbuss_reci.SetActive(true);
			Blunderbuss_cvetic.SetActive(false);
			
		} else{ //cvetic
			
			Blunderbuss_reci.SetActive(false);
			Blunderbuss_cvetic.SetActive(true);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
