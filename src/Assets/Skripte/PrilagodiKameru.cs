/*
 * On start, picks an orthographic camera size and vertical camera position from the screen aspect
 * ratio, then sends the chosen layout variant (1 to 5) to the interface object and asks the room
 * object to fit itself. The camera is set first because both receivers, SrediInterfejs and ZaSobu,
 * convert screen corners to world points through Camera.main.
 */
using UnityEngine;

public class PrilagodiKameru : MonoBehaviour {

	public GameObject Soba;
	public GameObject Interfejs;
	private int varijanta_za_interfejs;
	void Start () {
	
		ProveriIPromeniVelicinuIVisinuKamere();
		
		// The interface is laid out only when it is active in the hierarchy, but the room is
		// fitted either way.
		if(Interfejs.activeInHierarchy)
			Interfejs.SendMessage ("Prisrediinterfejs", varijanta_za_interfejs);
		
		Soba.SendMessage ("PrisrediSobu");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ProveriIPromeniVelicinuIVisinuKamere(){
		
		int sirina = Screen.width;
		int visina = Screen.height;
		
		float ratio = (float)sirina / (float)visina;
		
		Vector3 visinaKamere = new Vector3(0, 0, -150);
		
		// Branches run from widest to narrowest screen. For example, 1920x1080 gives 1.777 > 1.71,
		// so size 20 and variant 1, while 1024x768 gives 1.333 and falls to variant 5. Each y
		// equals size minus 20 (21.45 - 1.45 = 20), so the bottom edge of the view stays at world
		// y -20 in every variant.
		if(ratio > 1.71f){
			
			Camera.main.orthographicSize = 20.0f;
			visinaKamere.y = 0f;
			varijanta_za_interfejs = 1;
			
		}else if(ratio > 1.61f){
			
			Camera.main.orthographicSize = 21.45f;
			visinaKamere.y = 1.45f;
			varijanta_za_interfejs = 2;
			
		}else if(ratio > 1.51f){
			
			Camera.main.orthographicSize = 22.3f;
			visinaKamere.y = 2.3f;
			varijanta_za_interfejs = 3;
			
		}else if(ratio > 1.41f){
			
			Camera.main.orthographicSize = 23.75f;
			visinaKamere.y = 3.75f;
			varijanta_za_interfejs = 4;
			
		}else{
			Camera.main.orthographicSize = 26.75f;
			visinaKamere.y = 6.75f;
			varijanta_za_interfejs = 5;
		}
		
		Camera.main.transform.position = visinaKamere;
		
		Podesavanja.SetujGornjeIDonjeCose ();
		
	}
}
