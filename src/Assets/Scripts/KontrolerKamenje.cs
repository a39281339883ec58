/*
 * Launches pooled objects by drag: a press on kolajderZaPucanje records a world start point, the
 * release records an end point, and a long enough drag places the next pooled object at the
 * release point, turns it to face the drag and pushes it along the drag direction. Update drives
 * KlikDole, then NamestiZaLansiranje, then Lansiraj. They share startpos, final, kliknuto and
 * indekskamena, so that order matters.
 */
using UnityEngine;

public class KontrolerKamenje : MonoBehaviour {

	public Transform paterFamilias;
	public Transform[] nizKamenja;
	private int indekskamena;
	public Transform kolajderZaPucanje;
	public float ugaoparametar;
	private bool SW;
	private Vector3 final; 
	private Vector3 startpos;
	private Vector3 endpos;
	private bool kliknuto;
	private float vremeStacionarno;
	public int koeficijent = 5000;
	/// <summary>
	/// Seconds a touch may stay still before it stops counting as a swipe.
	/// </summary>
	private float vremeGraniceZaStacionarno = 0.03f;
	private bool stacionarnoPrvi = true;
	private Vector3 rotacija= new Vector3(0,0,0);
	private Quaternion nulaQuat = new Quaternion(0,0,0,0);
	
	void Start () {
		
	}
	
	void Update () {

		if(Podesavanja.telefon){
			if(Podesavanja.dozvoljenklik){
				if(Input.touchCount > 0){
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						KlikDole();
						stacionarnoPrvi = true;
					}
				}

				if(Input.touchCount > 0){
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						stacionarnoPrvi = true;
						SW = true;
					}
				}

				if(Input.touchCount > 0){
					if(Input.GetTouch(0).phase == TouchPhase.Canceled){
						SW = false;
						kliknuto = false;
						stacionarnoPrvi = true;
					}
				}

				if(Input.touchCount > 0){
					// The first still frame sets a deadline 0.03 s ahead. If the finger is still
					// not moving after that, SW clears, so lifting after a pause launches nothing.
					if(Input.GetTouch(0).phase == TouchPhase.Stationary){
						
						if(stacionarnoPrvi){
							stacionarnoPrvi = false;
							vremeStacionarno = Time.time + vremeGraniceZaStacionarno;
						}
						else if(Time.time>vremeStacionarno)
							SW = false;
					}
				}
				
				if(Input.touchCount > 0){
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						// On phones, a launch needs a press that hit the collider and a swipe that
						// is still live.
						if(SW && kliknuto){
							NamestiZaLansiranje();
							Lansiraj();
						}
						kliknuto = false;
						stacionarnoPrvi = true;
					}
				}
			}
			
			else {
				SW = false;
				kliknuto = false;
			}
		}
		
		else{	
			// The collider check happens here, because KlikDole's desktop branch does not repeat
			// it.
			if (Input.GetMouseButtonDown(0) && Podesavanja.dozvoljenklik) { 
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit)){
				if(hit.transform == kolajderZaPucanje)
					KlikDole();
				}
			}
			
			if(kliknuto)
			{
				
			}
			
			if (Input.GetMouseButtonUp(0)) {
				if(kliknuto){
				NamestiZaLansiranje();
					Lansiraj();
				}
					kliknuto = false;
			}
		}
	}
	
	private void KlikDole()
	{
		if(Podesavanja.telefon){
			Vector3 touchPos = Input.GetTouch(0).position;
			Ray ray = Camera.main.ScreenPointToRay (touchPos);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if(hit.transform == kolajderZaPucanje){
					final = Vector3.zero;
					SW = false;
					startpos = Camera.main.ScreenToWorldPoint(touchPos);
					// Z is zeroed so the drag vector lies in the XY plane.
					startpos.z = 0;
					kliknuto = true;
				}
			}
		}
		else {
			final = Vector3.zero;
			startpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			startpos.z = 0;
			kliknuto = true;
		}
	}
	
	private void Lansiraj()
	{
		float koef = koeficijent;
		Vector3 SILA;
		Vector3 razlika = final - startpos;
		
		// Only the direction is used, so a 2-unit drag and a 20-unit drag both give an impulse of
		// size koeficijent.
		SILA = koef*(razlika.normalized);
		// Pushes the object that NamestiZaLansiranje just selected and placed.
		nizKamenja[indekskamena].rigidbody.AddForce(SILA, ForceMode.Impulse);
	}
	
	private void NamestiZaLansiranje()
	{
		if(Podesavanja.telefon){
			Vector3 touchPos = Input.GetTouch(0).position;
			final = Camera.main.ScreenToWorldPoint(touchPos);
			final.z = 0;
		}
		else {
			final = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		// A drag under one unit on both axes sets final to startpos and returns, so Lansiraj gets
		// a zero difference and no direction.
		if((final.x - startpos.x) < 1 && (final.x - startpos.x) > -1 && (final.y - startpos.y) < 1 && (final.y-startpos.y) > -1){
		final = startpos; return;}
		final.z = 0;
		// Moves to the next object in the pool, wrapping to 0 after the last one.
		indekskamena++;
		if(indekskamena == nizKamenja.Length)
			indekskamena = 0;
		
		float koef;
		
		// 57.3 turns radians into degrees. For leftward drags, y=180 mirrors the object and the
		// angle is negated. Example: a drag of (-2, 2) gives slope -1, atan -0.785, so z is about
		// 45.
		if((final.x - startpos.x) < 0){
			koef = (final.y - startpos.y)/(final.x - startpos.x);
			rotacija.y = 180;
			rotacija.z = -57.3f*Mathf.Atan(koef);
		}
		else
		{
			koef = (final.y - startpos.y)/(final.x - startpos.x);
			rotacija.y = 0;
			rotacija.z = 57.3f*Mathf.Atan(koef);
		}
				
				nizKamenja[indekskamena].transform.parent = paterFamilias;
				// The object stays inactive while it is moved, turned and has its physics reset,
				// and is turned back on at the end.
				nizKamenja[indekskamena].gameObject.SetActive(false);
				nizKamenja[indekskamena].transform.position = final;
				nizKamenja[indekskamena].transform.rotation = nulaQuat;
				nizKamenja[indekskamena].transform.Rotate(rotacija);
				nizKamenja[indekskamena].collider.enabled = true;
				nizKamenja[indekskamena].rigidbody.isKinematic = false;
				nizKamenja[indekskamena].rigidbody.velocity = Vector3.zero;
		
				nizKamenja[indekskamena].gameObject.SetActive(true);
				
	}
}
