/*
 * Fades the shared material color of an overlay between a clear color and a darker tint over two
 * seconds. Svitanje fades from dark to clear and Sumrak fades from clear to dark. Each call resets
 * t and sets a deadline, and Update lerps only until that deadline passes.
 */
using UnityEngine;

public class IzlazakIZalazak : MonoBehaviour 
{
	public Color pocetnaboja=new Color(0,0,0,0);
	public Color krajnjaboja=new Color(0,0,0,0.75588f);
	
	float t;
	private float sekundi_za_fade=2;
	private float vreme;
	private bool izlazak_sunca;
	private bool zalazak_sunca;
	
	
	void Start () 
	{
	
	}
	
	void OnEnable()
	{
		// On enable the color jumps straight to the dark end. Because this is sharedMaterial,
		// every renderer using that material changes too.
		transform.renderer.sharedMaterial.color=krajnjaboja;
	}
	
	void Update () 
	{
		if(zalazak_sunca)
		{
			// By the deadline t has reached about 1, since two seconds of deltaTime divided by two
			// seconds adds up to 1.
			if(vreme>Time.time)
			{
				transform.renderer.sharedMaterial.color=Color.Lerp(pocetnaboja,krajnjaboja,t);	
				if(t<1)
				{
					t+=Time.deltaTime/sekundi_za_fade;
				}
			}
		}
		else if(izlazak_sunca)
		{
			if(vreme>Time.time)
			{
				transform.renderer.sharedMaterial.color=Color.Lerp(krajnjaboja,pocetnaboja,t);	
				if(t<1)
				{
					t+=Time.deltaTime/sekundi_za_fade;
				}
			}
		}
	}
	
	void OnDisable()
	{
		System.GC.Collect();	
	}
	
	public void Svitanje()
	{
		izlazak_sunca=true;
		zalazak_sunca=false;
		vreme=Time.time+sekundi_za_fade;
		t=0;
	}
	
	public void Sumrak()
	{	
		izlazak_sunca=false;
		zalazak_sunca=true;
		vreme=Time.time+sekundi_za_fade;
		t=0;	
	}
}
