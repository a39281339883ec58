/*
 * Handles one jaw of the trap. When its trigger touches a "lutka" object it halts its own jaw at
 * the current angle, disables both jaws' colliders, turns the other jaw 220° away from this one
 * and tells the trap root, its grandparent, to run Ugriz with the target.
 */
using UnityEngine;

public class KontrolerKlopka1 : MonoBehaviour {
	public GameObject dedaObj;
	private Quaternion rotacija;
	public bool leva;
	public GameObject drugapolovina;
	private float ugao_z;
	private Quaternion nultarotacija = new Quaternion(0, 0, 0, 0);
	
	void OnEnable ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.CompareTag("lutka"))
		{	
			
			// The rotation is saved before Stop and written back so the jaw stays where the
			// animation left it.
			rotacija = transform.parent.localRotation;
			transform.parent.animation.Stop();
			transform.parent.localRotation = rotacija;
			GetComponent<Collider>().enabled = false;
			drugapolovina.GetComponent<Collider>().enabled = false;
			drugapolovina.transform.parent.animation.Stop();
			drugapolovina.transform.parent.localRotation = nultarotacija;
			if (leva)
			{
				// For a left jaw at 300° the other jaw ends at 80° (300 − 220); a right jaw at 70°
				// gives 290° (70 + 220).
				drugapolovina.transform.parent.Rotate(new Vector3(0f, 0f, transform.parent.localRotation.eulerAngles.z - 220f));
			} else {
				drugapolovina.transform.parent.Rotate(new Vector3(0f, 0f, transform.parent.localRotation.eulerAngles.z + 220f));
			}
			transform.parent.parent.gameObject.SendMessage("Ugriz", col.gameObject.transform);
		}
	}
	
	private void Klocni(float ugao_z)
	{
		GetComponent<Collider>().enabled = false;
		transform.parent.animation.Stop();
		transform.parent.rotation = nultarotacija;
		transform.parent.Rotate(0f, 0f, ugao_z);
	}
}
