/*
 * Checks whether the children of this object between them occupy all five height bands, and if so
 * sends "Misija_I_rb_14" with 1 to Misije_Glavna. The check is a single pass over the children's
 * world y positions and does nothing when there are four or fewer children.
 */
using UnityEngine;

public class Skripta_Za_Misiju_14 : MonoBehaviour {

	public GameObject Misije_Glavna;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Za_Misije_pocni()
	{
		if (transform.childCount > 4) {
			Debug.Log ("Proverava");
			
			int na_odgovarajucoj_poziciji=0;
			
			
			bool dodiruje_treci_red=false;
			bool dodiruje_drugi_red=false;
			bool dodiruje_prvi_red=false;
			bool dodiruje_cetvrti_red=false;
			bool dodiruje_peti_red=false;
			
			// The bands are open intervals in world y: (-17.3, -17), (-14.9, -14.5), (-12.6,
			// -11.9), (-10.2, -9.3) and (-7.7, -6.8). They do not overlap, so each child fills at
			// most one band. For example, a child at -12.0 fills only the third.
			for (int x=0; x<transform.childCount;x++)
			{
				
				if(transform.GetChild(x).transform.position.y<-17f)
				{
					if(transform.GetChild(x).transform.position.y>-17.3f)
					{
						na_odgovarajucoj_poziciji++;
						dodiruje_prvi_red=true;
					}
					
				}
				
				
				
				
				if(transform.GetChild(x).transform.position.y<-14.5f)
				{
					if(transform.GetChild(x).transform.position.y>-14.9f)
					{
						na_odgovarajucoj_poziciji++;
						dodiruje_drugi_red=true;
					}
					
				}
				
				
				
				
				if(transform.GetChild(x).transform.position.y<-11.9f)
				{
					if(transform.GetChild(x).transform.position.y>-12.6f)
					{
						na_odgovarajucoj_poziciji++;
						dodiruje_treci_red=true;
					}
					
				}
				
				
				
				
				
				if(transform.GetChild(x).transform.position.y<-9.3f)
				{
					if(transform.GetChild(x).transform.position.y>-10.2f)
					{
						na_odgovarajucoj_poziciji++;
						dodiruje_cetvrti_red=true;
					}
					
				}
				
				
				if(transform.GetChild(x).transform.position.y<-6.8f)
				{
					if(transform.GetChild(x).transform.position.y>-7.7f)
					{
						na_odgovarajucoj_poziciji++;
						dodiruje_peti_red=true;
					}
					
				}
				
			}
			
			
			
			
			//igra je zavrsena
			
			
			if(dodiruje_prvi_red && dodiruje_drugi_red && dodiruje_treci_red && dodiruje_cetvrti_red && dodiruje_peti_red)
			{
				
				dodiruje_prvi_red=false;
				// Nothing here records success, so every call that still finds all five bands
				// filled sends the message again.
				this.Misije_Glavna.SendMessage("Misija_I_rb_14",1);
			}
			
		}
		
	}
}
