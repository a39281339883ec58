/*
 * When this object is disabled, it asks pater_familias to run Vrati_Roditelju.
 */
using UnityEngine;

public class FartNestajanje : MonoBehaviour {

	public GameObject pater_familias;

	void	OnDisable()
	{
		pater_familias.SendMessage("Vrati_Roditelju");
	}
}
