using UnityEngine;

public class Jastuk_Perca : MonoBehaviour {
	public GameObject perca;
	public Transform tatko_dok_ne_nestane;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDisable()
	{
		perca.SendMessage("Vrati_Se",SendMessageOptions.DontRequireReceiver);
		
	}
	
	void OnEnable()
	{
		perca.transform.parent = tatko_dok_ne_nestane;
		perca.transform.localPosition = Vector3.zero;
		perca.SendMessage("Zaustavi");
	}
}
