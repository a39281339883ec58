/*
 * Tracks whether this body touches any registered part: each contact sets that part's flag, and
 * Kolizija stays true until every flag has cleared on exit.
 */
using UnityEngine;

public class ProveriKoliziju : MonoBehaviour {

public bool Kolizija;	
public Transform[] delovi;
	/// <summary>
	/// One flag per index of delovi, so delovi is expected to hold at most six parts.
	/// </summary>
	private bool[] isColliding=new bool[6];
	
	// Use this for initialization
	void Start () {

}
	
	public void PrijavljujeSe(Transform[] _delovi){
		
		delovi=_delovi;
		
	}
	void OnCollisionEnter(Collision o){
		
		for(int i=0;i<delovi.Length;i++){
			
			if(o.transform==delovi[i]){
				isColliding[i]=true;
				Kolizija=true;
			}
		}
	}

	void OnCollisionExit(Collision o){
		
		
		for(int i=0;i<delovi.Length;i++){
			
			if(o.transform==delovi[i]){
				isColliding[i]=false;
			}
		}
		
		bool prilagoditel=false;
		
		for(int i=0;i<isColliding.Length;i++){
			
			prilagoditel=prilagoditel || isColliding[i];
		}
		if(!prilagoditel){
			Kolizija=false;
		}
	}
}
