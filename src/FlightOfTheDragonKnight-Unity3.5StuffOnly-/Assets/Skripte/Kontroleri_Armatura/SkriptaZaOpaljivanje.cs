/*
 * Passes each Izbaci call straight on to Opali on kontroler_luk_i_strele.
 */
using UnityEngine;

public class SkriptaZaOpaljivanje : MonoBehaviour {
	
	public	KontrolerLukIStrela	kontroler_luk_i_strele;
	// Use this for initialization
	void	Start () 
	{
	}
	
	void	Izbaci()	
	{
	   kontroler_luk_i_strele.Opali();	
	}
}
