/*
 * Fits the room's bounding objects to the visible camera area. The floor goes at the bottom edge,
 * the ceiling half a unit above the top, and the side walls half a unit outside the left and right
 * edges. Floor and ceiling are stretched to the screen width.
 */
using UnityEngine;

public class ZaSobu : MonoBehaviour {

	public GameObject patos;
	public GameObject plafon;
	public GameObject leviZid;
	public GameObject desniZid;
	
	// Use this for initialization
	void Start () {
	}
	
	public void PrisrediSobu(){
		
		Vector3 screenBottomLeft = new Vector3(0, 0, 0);
		Vector3 screenTopRight= new Vector3(Screen.width, Screen.height, 0);
		Vector3 bottomleft = Camera.main.ScreenToWorldPoint(screenBottomLeft);
		Vector3 topright= Camera.main.ScreenToWorldPoint(screenTopRight);
		
		// Width in world units. At 16:9 with camera size 20, it is about 71.1.
		float sirina = topright.x - bottomleft.x;
		
		Vector3 pozPlafona;
		
		// Variant 5 pins the ceiling at y 28 instead of 34 (6.75 + 26.75 + 0.5). Variant 4 lands
		// on 28 anyway (3.75 + 23.75 + 0.5).
		if(SrediInterfejs.varijanta_ratio!=5){
			pozPlafona= new Vector3(0, topright.y+0.5f, 0);
		} else{
			pozPlafona= new Vector3(0, 28, 0);
		}
		Vector3 pozPatosa= new Vector3(0, bottomleft.y, 0);
		Vector3 pozLevogZida = new Vector3(bottomleft.x - 0.5f, 0, 0);
		Vector3 pozDesnogZida = new Vector3(topright.x + 0.5f, 0, 0);
		
		Vector3 skalaPatosa = new Vector3(sirina, 3.3f, 80);
		Vector3 skalaPlafona = new Vector3(sirina, 1, 80);//ndok je izgledalo nepotrebno vecak, samo sam setovao y da bude 1
		
		patos.transform.localScale = skalaPatosa;
		plafon.transform.localScale = skalaPlafona;
		
		patos.transform.position = pozPatosa;
		plafon.transform.position = pozPlafona;
		leviZid.transform.position = pozLevogZida;
		desniZid.transform.position = pozDesnogZida;
	}
}
