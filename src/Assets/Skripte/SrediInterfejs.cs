/*
 * Lays out the interface for the aspect-ratio variant sent by the camera setup. Each variant
 * selects vertical scale factors and offsets, which are written onto the middle panels, scroll
 * masks, inventory and shop transforms. It then pins the top panels to the screen's upper edge and
 * places the top-bar buttons. Several pieces are reparented so they move with other parts, and
 * finally the tutorial object is activated. The variant is kept in the static varijanta_ratio,
 * which ZaSobu reads.
 */
using UnityEngine;

public class SrediInterfejs : MonoBehaviour {

	/// <summary>
	/// Stays 1 until Prisrediinterfejs runs, so code reading it earlier sees that default.
	/// </summary>
	public static int varijanta_ratio=1; //sluzi za centriranje kod skrola i drugi offset, 

	public Transform Interfejs_Vrh;
	public Transform Interfejs_Sredina1;
	public Transform Interfejs_Sredina2;
	public Transform Interfejs_Aktivan;
	
	public Transform InterfejsTop;
	public Transform DonjiDeoInterfejsa;
	public Transform AnimiraniDeoDijaloga;
	public Transform[] VrhMaskeZaSkrol2;
	public Transform VrhMaskeZaSkrol;
	
	
	public Transform dugme_Missions;
	public Transform dugme_Lives;
	public Transform dugme_Settings;
	public Transform dugme_Kamcord;
	public Transform dugme_In_App_Fuel;
	
	//SHOP
	public Transform[] bg_shop_itema_za_scale;
	public Transform[] bg_shop_itema_za_poziciju_na_dnu;
	
	//INVENTORY
	public Transform zlatna_maska_za_inventory;
	public Transform bez_dijalog_za_inventory;
	public Transform donji_deo_dijaloga_za_inventory;
	
	//za slicice shop
	public Transform[] slicice_za_shop;
	
	
	public GameObject Tutorial;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void Prisrediinterfejs(int varijanta){
		
		float offset_scale_sredina1=1f;
		float offset_scale_sredina2=1f;
		float offset_vrhmaske=1f;
		float offset_vrhmaske2=1f;
		float offset_shop_scale=1;
		float offset_slicice_shop=1;
		float visinak=1;
		
		varijanta_ratio=varijanta;
		
		// Higher variants mean narrower screens and a taller camera view, so the factors grow from
		// variant 1 to 5 (first middle panel 0.82 up to 1.317). Any other value keeps every factor
		// at 1.
		if(varijanta==1){
			
						
			offset_scale_sredina1=0.82f;
			offset_scale_sredina2=0.84f;
			offset_vrhmaske=1f;
			offset_vrhmaske2=0.996f;
			offset_shop_scale=1f;
			
			offset_slicice_shop=-2.75f;
			visinak=-0.8f;
		
		} 
		
		else if(varijanta==5){
			
			offset_scale_sredina1=1.317f;
			offset_scale_sredina2=1.21f;
			offset_vrhmaske=1.63f;
			offset_vrhmaske2=1.515f;
	
			offset_shop_scale=8.9f;
			
			offset_slicice_shop=-5.75f;
			
			visinak=-2.2f;
			
		} 
		
		else if(varijanta==4){
			
			offset_scale_sredina1=1.1f;
			offset_scale_sredina2=1.04f;
			offset_vrhmaske=1.35f;
			offset_vrhmaske2=1.285f;
		
			offset_shop_scale=5.2f;
			
			offset_slicice_shop=-4.42f;
			
			visinak=-1.7f;
			
		}  
		
		else if(varijanta==3){
			
			offset_scale_sredina1=0.99f;
			offset_scale_sredina2=0.96f;
			offset_vrhmaske=1.21f;
			offset_vrhmaske2=1.173f;
			
			offset_shop_scale=3.35f;
			
			offset_slicice_shop=-3.78f;
			
			visinak=-1.3f;
			
		} 
		
		else if(varijanta==2){
			
			
			offset_scale_sredina1=0.93f;
			offset_scale_sredina2=0.91f;
			offset_vrhmaske=1.13f;
			offset_vrhmaske2=1.106f;
			
			offset_shop_scale=2.25f;
			
			offset_slicice_shop=-3.39f;
			
			visinak=-1.2f;
					
		}
		
		Vector3 screenPosition= new Vector3(Screen.width,Screen.height,0);
	
		// World y of the screen's top edge. For example, variant 2 (size 21.45, camera y 1.45)
		// gives 22.9.
		float distanceToScreen = Camera.main.ScreenToWorldPoint(screenPosition).y;
		
		Interfejs_Vrh.localPosition=new Vector3(0,distanceToScreen,0);
		Interfejs_Aktivan.localPosition=new Vector3(0,distanceToScreen,0);
		
		Interfejs_Sredina1.localScale=new Vector3(1f,offset_scale_sredina1,1f);
		Interfejs_Sredina2.localScale=new Vector3(1f,offset_scale_sredina2,1f);
		VrhMaskeZaSkrol.localScale=new Vector3(1f,offset_vrhmaske,1f);
		
		for(int i=0;i<VrhMaskeZaSkrol2.Length;i++){
			
			VrhMaskeZaSkrol2[i].localScale=new Vector3(1f,offset_vrhmaske2,1f);
			
		}
		
		zlatna_maska_za_inventory.localScale=new Vector3(1f,offset_vrhmaske2,1f);
		bez_dijalog_za_inventory.localScale=new Vector3(1f,offset_vrhmaske,1f);
		

		// bg_shop_itema_za_poziciju_na_dnu is indexed up to the scale array's length, so it needs
		// at least as many entries.
		for(int i=0;i<bg_shop_itema_za_scale.Length;i++){
			
			bg_shop_itema_za_scale[i].localScale=new Vector3(1f,offset_shop_scale,1f);
			bg_shop_itema_za_poziciju_na_dnu[i].localPosition=new Vector3(0f,offset_slicice_shop,0f);
			
		}
		
		for(int i=0;i<slicice_za_shop.Length;i++){
			((slicice_za_shop[i]) as Transform).localPosition=new Vector3(0,visinak,0);
		}
		
		// Only the narrowest variant moves InterfejsTop under Interfejs_Aktivan's parent, and it
		// also gets lower Kamcord and fuel button offsets below.
		if(varijanta==5){
			InterfejsTop.parent=Interfejs_Aktivan.parent;
			
		}
		
		// These three buttons get the same local x in every variant.
		dugme_Missions.transform.localPosition=new Vector3(-4.394895f,0,0);
		dugme_Lives.transform.localPosition=new Vector3(-3.506963f,0,0);
		dugme_Settings.transform.localPosition=new Vector3(-2.619031f,0,0);
		
		if(varijanta==5){
			
			dugme_Kamcord.transform.localPosition=new Vector3(4.4f,-0.3f,0f);
		    dugme_In_App_Fuel.transform.localPosition=new Vector3(9.41f,-1.25f,0f);
			
		} else{
			
			dugme_Kamcord.transform.localPosition=new Vector3(4.4f,-0.03f,0f);
		    dugme_In_App_Fuel.transform.localPosition=new Vector3(9.41f,-0.98f,0f);
			
		}
		
		// Local positions were set before this reparenting, and assigning Transform.parent keeps
		// world position, so the offsets act in the old parent's space. Each call lifts the
		// buttons one more level.
		dugme_Kamcord.transform.parent=dugme_Kamcord.transform.parent.parent;
		dugme_In_App_Fuel.transform.parent=dugme_In_App_Fuel.transform.parent.parent;
		
		
		//PARENTOVANJE DONJE CELE NA ANIMIRAN DEO DIJALOGA
		DonjiDeoInterfejsa.parent=AnimiraniDeoDijaloga;
		
		donji_deo_dijaloga_za_inventory.parent=bez_dijalog_za_inventory.parent;

		// Runs only after layout, so the tutorial first appears on the adjusted interface.
		Aktiviraj_Tutorial();
		
	}
	
	void Aktiviraj_Tutorial(){
		
		Tutorial.SetActive(true);
		
	}
	
}
