/*
 * Runs one guillotine cut. SeciBre plays the grandparent's "Giljotina_kloc" animation; if the
 * blade then hits a "lutka" object it sends Damage once, disables its own collider and the drag
 * component, and pulls the hit body toward the blade every frame. Vrati plays the animation
 * backwards and ResetovanoStanje restores speed, collider, drag and detection so another cut can
 * happen. If nothing is hit within half a second, Proveri starts Vrati directly.
 */
using UnityEngine;
using System.Collections;

public class Giljotina_Sec : MonoBehaviour {
	private bool startovana_korutina = false;
	public Giljotina_Detekcija detek;
	public MojDrag dragger_;
	
	private bool jednom_damage = false;
	private Rigidbody rigid;
	private float koeficijent_sile = 15000f;
	
	public GameObject Kontroler_Health;
	
	public float trajanje_sklopljenih_seciva = 1.5f;
	
	public int r_b_oruzja = 105;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (jednom_damage && rigid != null)
		{
			// Force grows with distance: a body 0.1 units away gets 1500 units of force along the
			// offset (15000 × 0.1), holding it against the blade.
			rigid.AddForce(koeficijent_sile * (transform.position - rigid.transform.position));
			// Guards so Vrati starts once per hit rather than every frame.
			if (!startovana_korutina)
			{
				startovana_korutina = true;
				StartCoroutine("Vrati");
			}
		}
	}
	
	private IEnumerator Vrati()
	{
		// Total time before reset equals trajanje_sklopljenih_seciva: this wait plus the final 0.2
		// s, e.g. 1.3 + 0.2 = 1.5 s with the default.
		yield return new WaitForSeconds(trajanje_sklopljenih_seciva - 0.2f);
		jednom_damage = false;
		// Setting time to the clip length with speed -1 plays the clip from its end back to the
		// start.
		transform.parent.parent.animation["Giljotina_kloc"].time = transform.parent.parent.animation["Giljotina_kloc"].length;
		transform.parent.parent.animation["Giljotina_kloc"].speed = -1f;
		transform.parent.parent.animation.Play();
		yield return new WaitForSeconds(0.2f);
		ResetovanoStanje();
	}
	
	public void ResetovanoStanje ()
	{
		transform.parent.parent.animation["Giljotina_kloc"].speed = 1f;
		transform.parent.parent.animation["Giljotina_kloc"].time = 0f;
		GetComponent<Collider>().enabled = true;
		startovana_korutina = false;
		dragger_.enabled = true;
		rigid = null;
		detek.OmoguciDetekciju();
	}
	
	void OnEnable()
	{
		jednom_damage = false;
	}
	
	public void SeciBre() {
		if (!jednom_damage) {
			transform.parent.parent.animation.Play();
			StartCoroutine("Proveri");
		}
	}
	
	private IEnumerator Proveri()
	{
		yield return new WaitForSeconds(0.5f);
		if (!jednom_damage) {
			StartCoroutine("Vrati");
		}
	}
	
	void OnCollisionEnter (Collision o)
	{
		if (!jednom_damage && o.gameObject.CompareTag("lutka"))
		{
			jednom_damage = true;
			Kontroler_Health.SendMessage("Damage", r_b_oruzja);
			GetComponent<Collider>().enabled = false;
			rigid = o.rigidbody;
			dragger_.enabled = false;
		}
	}
	
	void OnDisable ()
	{
		if (dragger_ != null)
			dragger_.enabled = true;
	}
}
