/*
 * On each enable, resets the parent's rotation, hides every child and shows one randomly picked
 * child at its local origin. Child indices are shuffled once on first enable, and later picks go
 * through that fixed permutation.
 */
using UnityEngine;

public class Sneg_Led : MonoBehaviour {

public int koliko_dece_da_se_aktivira=2;
public int randomizer_za_broj_aktivirane_dece=1;
	
	private bool inicijalizovan=false;

	int[] niz_indekasa_dece=new int[1];
	
	
public float inverzna_skala_parenta=2.5f;
	
	
	void Inicijalizuj_niz(){
		
		niz_indekasa_dece=new int[transform.childCount];
		
		for(int i=0;i<niz_indekasa_dece.Length;i++){
			
			niz_indekasa_dece[i]=i;
			
		}
		
		reshuffle(niz_indekasa_dece);
		inicijalizovan=true;
		
	}
	
	void OnEnable(){
		
		transform.parent.localRotation=new Quaternion(0,0,0,0);
		
		for(int i=0;i<transform.childCount;i++){
			
			transform.GetChild(i).gameObject.SetActive(false);
			
		}
		
		
		
		// childCount is read only on the first enable, so children added later are never picked.
		if(inicijalizovan==false){
			
			Inicijalizuj_niz();
			
		}
		
		Aktiviraj();
		
		
	}
	
	void Aktiviraj(){

		// The integer Random.Range excludes its upper bound, so n1 runs from 0 to childCount-1. At
		// least one child is required.
		int n1=Random.Range(0,transform.childCount);
		
		
		transform.GetChild(niz_indekasa_dece[n1]).localPosition=Vector3.zero;
		transform.GetChild(niz_indekasa_dece[n1]).gameObject.SetActive(true);
		
	}

	/// <summary>
	/// Returns 1 when the parent's local x is positive and -1 otherwise, including exactly 0.
	/// Nadji_Granicu_y does the same for y.
	/// </summary>
	float Nadji_Granicu_x(){
		
		float trenutna_granica_x=1;
		
		if(transform.parent.localPosition.x>0){
			
			trenutna_granica_x=1;	
		}
		else{
			trenutna_granica_x=-1;	
		}
		
		
		return trenutna_granica_x;
		
	}


	float Nadji_Granicu_y(){
		
		float trenutna_granica_y=1;
		
		if(transform.parent.localPosition.y>0){
			
			trenutna_granica_y=1;	
		}
		else{
			trenutna_granica_y=-1;	
		}
		
		
		return trenutna_granica_y;
		
	}
	
	/// <summary>
	/// Swaps each slot with a random slot at or after it (Fisher–Yates), so every order is equally
	/// likely. For example, [0,1,2] can become [2,0,1].
	/// </summary>
	void reshuffle(int[] niz){
	
		for (int t = 0; t < niz.Length; t++) 
		{
			
			int tmp = niz[t];
			int r = Random.Range(t, niz.Length);
			niz[t] = niz[r];
			niz[r] = tmp;
		}
	
	}

}
