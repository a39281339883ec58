/*
 * Fades the renderer's shared material color from pocetnaboja to krajnjaboja over two seconds each
 * time the object is enabled.
 */
using UnityEngine;

public class Zatamni : MonoBehaviour {

	float t;
	float vreme;
	
	public Color pocetnaboja=new Color(0f,0f,0f,0f);
	public Color krajnjaboja=new Color(0f,0f,0f,0.75588f);

	float sekundi_za_fade=2f;

	// Use this for initialization
	void Start () {
		
		vreme= Time.time+sekundi_za_fade;
		
	}
	
	void OnEnable(){
		// sharedMaterial changes the material asset for every renderer that uses it, not a
		// per-object copy.
		renderer.sharedMaterial.color = pocetnaboja;
		
		vreme= Time.time+sekundi_za_fade;
		
		t=0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Color.Lerp clamps t at 1, and changes stop once vreme has passed.
		if(vreme>Time.time){
			renderer.sharedMaterial.color = Color.Lerp(pocetnaboja, krajnjaboja, t);
			
			if(t<1){
				t+= Time.deltaTime/sekundi_za_fade;
			}
		}
	}
	
	void OnDisable(){
		System.GC.Collect();
	}
}
