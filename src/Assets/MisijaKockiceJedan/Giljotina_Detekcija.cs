/*
 * Triggers the linked Giljotina_Sec on the first "lutka" collision, then stays silent until
 * OnEnable or OmoguciDetekciju rearms it.
 */
using UnityEngine;

public class Giljotina_Detekcija : MonoBehaviour {
	public Giljotina_Sec giljotina;
	private bool detektovano = false;
	
	void OnCollisionEnter(Collision o)
	{
		if (!detektovano && o.gameObject.CompareTag("lutka"))
		{ 
			detektovano = true;
			giljotina.SeciBre();
		}
	}
	
	void OnEnable()
	{
		detektovano = false;
	}
	
	public void OmoguciDetekciju()
	{
		detektovano = false;
	}
}
