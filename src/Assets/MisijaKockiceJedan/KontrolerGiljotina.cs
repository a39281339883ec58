/*
 * Places guillotines from a fixed pool by mouse click. A left click whose raycast hits
 * kolajderZaPucanje picks the pool entry closest in x to the click and activates it. The click is
 * ignored when maksimalno_aktivnih entries are already active or the nearest entry is already
 * active. Enabling or disabling the controller deactivates the whole pool.
 */
using UnityEngine;

public class KontrolerGiljotina : MonoBehaviour {

	public Transform kolajderZaPucanje;
	public Transform[] nizMunicije;
	
	private Vector3 pozicijaklika = new Vector3(0f, 0f, 0f);
	private int indeks = -1;
	
	
	public int maksimalno_aktivnih = 3;
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && Podesavanja.dozvoljenklik)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit) && hit.transform == kolajderZaPucanje)
			{
				// Only the x of this point is used by the search below.
				pozicijaklika = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				pozicijaklika.z = 0f;
				if (NadjiOdgovarajuciIndeks())
				{
					UbaciUScenu();
				}
			}
		}
	}
	
	void OnDisable()
	{
		for (int i = 0; i < nizMunicije.Length; i++)
		{
			nizMunicije[i].gameObject.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		for (int i = 0; i < nizMunicije.Length; i++)
		{
			nizMunicije[i].gameObject.SetActive(false);
		}
	}
	
	private void UbaciUScenu()
	{
		nizMunicije[indeks].gameObject.SetActive(true);
	}
	
	private bool NadjiOdgovarajuciIndeks()
	{
		indeks++;
		int brojac = 0;
		for (int i = 0; i < nizMunicije.Length; i++)
		{
			if (nizMunicije[i].gameObject.activeInHierarchy)
			{
				brojac++;
			}
				
		}
		// With the default of 3, a click while three entries are active is refused.
		if (brojac > maksimalno_aktivnih - 1)
		{
			return false;
		} else {
			// Only entries within 1000 units in x of the click can be picked, and on a tie the
			// earlier entry wins.
			float razlika = 1000f;
			float razlika_nova = 10000f;
			for (int i = 0; i < nizMunicije.Length; i++)
			{
				razlika_nova = Mathf.Abs(nizMunicije[i].transform.position.x - pozicijaklika.x);
				if (razlika_nova < razlika)
				{
					razlika = razlika_nova;
					indeks = i;
				}
			}
			if (nizMunicije[indeks].gameObject.activeInHierarchy)
			{
				return false;
			} else {
				return true;
			}
		}
	}
}
