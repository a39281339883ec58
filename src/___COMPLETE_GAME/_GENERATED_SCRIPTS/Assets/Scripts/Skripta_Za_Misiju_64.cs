/*
 * Once started through Pocni, this polls its children every 0.15 seconds from Update. Children are
 * split into two groups by KontrolerOskariGremiji.Oscar_bool, and each group must fill its own
 * four height bands. When all eight bands are filled, it sends "Misija_I_rb_64" with 1 to
 * Misije_Glavna and sets ispunjena. The next poll then turns preracunavaj off, and Pocni will not
 * turn it back on. Polling also switches off when there are no children.
 */
using UnityEngine;

public class Skripta_Za_Misiju_64 : MonoBehaviour {

	public GameObject Misije_Glavna;

	/// <summary>
	/// Master switch for polling. It is set by Pocni and cleared by Za_Misije_pocni.
	/// </summary>
	private bool preracunavaj=false;
	/// <summary>
	/// Earliest Time.time for the next check. It starts at 0, so the first check runs on the first
	/// frame after Pocni.
	/// </summary>
	private float vreme;
	private float korak=0.15f;

	private bool ispunjena=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Throttles the check to one per korak. For example, a check at 3.0 sets the next one to
		// 3.15 or later.
		if (preracunavaj && vreme < Time.time) {
			vreme=Time.time+korak;
			
			Za_Misije_pocni ();
		}
	}

	void Pocni()
	{
		
		if (!ispunjena) {
			preracunavaj=true; 
		}
	}

	public void Za_Misije_pocni()
	{

		// Clearing the flag here does not return, so the rest of this call still runs.
		if (transform.childCount == 0) {
			preracunavaj=false;
		}

		if (ispunjena) {
			preracunavaj=false;
		}
		
		// Filling all eight bands takes at least eight children, so smaller sets are skipped.
		if (transform.childCount > 7) {

			int na_odgovarajucoj_poziciji=0;
			int nova_pozicija=0;
			
			bool prvi_red_normalnih=false;
			bool drugi_red_normalnih=false;
			bool treci_red_normalnih=false;
			bool cetvrti_red_normalnih=false;
			
			bool prvi_red_medved=false;
			bool drugi_red_medved=false;
			bool treci_red_medved=false;
			bool cetvrti_red_medved=false;

			for (int x=0; x<transform.childCount;x++)
			{
				// Every child must carry KontrolerOskariGremiji, because GetComponent is
				// dereferenced without a check.
				if(transform.GetChild(x).GetComponent<KontrolerOskariGremiji>().Oscar_bool){
					
					// Bands for Oscar_bool children are the open intervals (-16.85, -16.6),
					// (-13.6, -13.1), (-10.5, -9.5) and (-7.5, -5.7).
					if(transform.GetChild(x).transform.position.y>-16.85f)
					{
						if(transform.GetChild(x).transform.position.y<-16.6f)
						{
							na_odgovarajucoj_poziciji++;
							prvi_red_normalnih=true;
						}
						
					}
					
					
					
					
					if(transform.GetChild(x).transform.position.y>-13.6f)
					{
						if(transform.GetChild(x).transform.position.y<-13.1f)
						{
							na_odgovarajucoj_poziciji++;
							drugi_red_normalnih=true;
						}
						
					}
					
					
					
					
					if(transform.GetChild(x).transform.position.y>-10.5f)
					{
						if(transform.GetChild(x).transform.position.y<-9.5f)
						{
							na_odgovarajucoj_poziciji++;
							treci_red_normalnih=true;
						}
						
					}
					
					
					
					
					
					if(transform.GetChild(x).transform.position.y>-7.5f)
					{
						if(transform.GetChild(x).transform.position.y<-5.7f)
						{
							na_odgovarajucoj_poziciji++;
							cetvrti_red_normalnih=true;
						}
						
					}
					

				}else{
					
					// Bands for the other children are the open intervals (-15.8, -15), (-10, -9),
					// (-4.5, -2) and (0, 5).
					if(transform.GetChild(x).transform.position.y>-15.8f)
					{
						if(transform.GetChild(x).transform.position.y<-15f)
						{
							nova_pozicija++;
							prvi_red_medved=true;
						}
						
					}
					
					
					
					
					if(transform.GetChild(x).transform.position.y>-10f)
					{
						if(transform.GetChild(x).transform.position.y<-9f)
						{
							nova_pozicija++;
							drugi_red_medved=true;
						}
						
					}
					
					
					
					
					if(transform.GetChild(x).transform.position.y>-4.5f)
					{
						if(transform.GetChild(x).transform.position.y<-2f)
						{
							nova_pozicija++;
							treci_red_medved=true;
						}
						
					}
					
					
					
					
					
					if(transform.GetChild(x).transform.position.y>0f)
					{
						if(transform.GetChild(x).transform.position.y<5f)
						{
							nova_pozicija++;
							cetvrti_red_medved=true;
						}
						
					}
				}
				
				
			}
			
			
			
			
			//igra je zavrsena
			
			
			if(prvi_red_normalnih && drugi_red_normalnih && treci_red_normalnih && cetvrti_red_normalnih && prvi_red_medved && drugi_red_medved && treci_red_medved && cetvrti_red_medved)
			{

				this.Misije_Glavna.SendMessage("Misija_I_rb_64",1);

				Debug.Log("ispunjena misija 64");
				ispunjena=true;
			}
			
		}
		
	}
}
