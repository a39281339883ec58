/*
 * Runs a timed trap that damages the ragdoll while it is between leva_tacka and desna_tacka and
 * below gornja_tacka. OnEnable resets the lid, the fire objects and the Life timer. On first entry
 * Update shows the lid and starts the looping sound, then deals damage once per damage_rate and
 * later releases fire objects one at a time through LepiVatru. After trajanje_solarijuma seconds
 * Life sends Izbacen to the grandparent.
 */
using UnityEngine;
using System.Collections;

public class KontrolerSolarijum : MonoBehaviour {
	
	public	Transform		Ragdoll;
	public	Transform		leva_tacka;
	public	Transform		desna_tacka;
	public	Transform		gornja_tacka;
	
	private	float		   	trajanje_solarijuma = 20f;	// na koliko vremena da ostane level ovaj solarijum
	
	public	GameObject		Poklopac;
	
	private 	bool		dozvoljen_damage = true;
	private		float		vreme;
	private		float		damage_rate = 1f;
	public		int			r_b_oruzja = 3;
	
	private	 	float		gornja_lokalna_granica_za_vatricu = 1.9f;
	private 	float		donja_lokalna_granica_za_vatricu = -0.5f;
	private		float		levo_lokalna_granica_za_vatricu = -1;
	private		float		desno_lokalna_granica_za_vatricu = 1;

	// za emitovanje vatre
	public		GameObject[]	fires_of_truth;
	public		Transform		fires_of_truth_parent;
	private 		bool			zalepi_vatricu;
	
	public		GameObject		KontrolerHealth;
	private		bool			vremenski_ograniceno_postojanje = true;

	private		bool			aktiviran_poklopac;
	private 	float 			vreme_pre_prve_vatrice = 13f;
	private		float			vreme_izmedju_dve_vatrice = 1.5f;
	
	public		bool		zvuk_przenja;
	public		AudioSource	ZvukPrzenjaLoop;


	public 	KontrolerSolarijum(){}

	void OnEnable()
	{
		Poklopac.SetActive(false);
		aktiviran_poklopac = false;
		if(vremenski_ograniceno_postojanje)
		{
			StopCoroutine("Life");
			StartCoroutine("Life");
		}
		
		
		
		// Each fire object goes back under fires_of_truth_parent with its child hidden, at a
		// random local point with x in -1..1 and y in -0.5..1.9.
		for(int	i=0; i < fires_of_truth.Length; i++)
		{
			fires_of_truth[i].SetActive(false);
			fires_of_truth[i].transform.GetChild(0).gameObject.SetActive(false);
			fires_of_truth[i].transform.parent = fires_of_truth_parent;
			fires_of_truth[i].transform.localPosition = new Vector3(Random.Range(levo_lokalna_granica_za_vatricu, desno_lokalna_granica_za_vatricu), 
																	Random.Range(donja_lokalna_granica_za_vatricu, gornja_lokalna_granica_za_vatricu),
																	0);
		}
	}
	
	void	Update () 
	{
		if(Ragdoll.position.x > leva_tacka.position.x)
			if(Ragdoll.position.x < desna_tacka.position.x)
				if(Ragdoll.position.y < gornja_tacka.position.y)
				{
					if(!aktiviran_poklopac)
					{
						aktiviran_poklopac = true;
						StartCoroutine("AktivirajPoklopac");
						if(zvuk_przenja && EkranSettings.zvuk)
						{
							ZvukPrzenjaLoop.Play();	// Loop!!!
						}
					}
					// vreme holds the next allowed hit time, so with damage_rate 1 a ragdoll
					// staying inside takes one hit per second.
					if(dozvoljen_damage)	if(vreme < Time.time)
					{
						vreme = Time.time + damage_rate;
						NanesiDamage();	// 	nanesi damage hrabru
					}
					// The gate first opens 13.3 seconds after first entry (0.3 for the lid plus
					// vreme_pre_prve_vatrice) and is only used up while the ragdoll is inside.
					if(zalepi_vatricu)
					{
						zalepi_vatricu = false;
						StartCoroutine(LepiVatru());
					}
				}
	}
	
	IEnumerator	LepiVatru()
	{
		if(fires_of_truth_parent.childCount > 0)
		{
			int	temp = 	Random.Range(0, fires_of_truth_parent.childCount);
			fires_of_truth_parent.GetChild(temp).gameObject.SetActive(true); 
			// Moving the chosen fire up to the grandparent takes it out of the pool, so childCount
			// drops and no fire is released twice until OnEnable gathers them back.
			fires_of_truth_parent.GetChild(temp).parent = fires_of_truth_parent.parent;
		}
		yield return new WaitForSeconds(vreme_izmedju_dve_vatrice);
		zalepi_vatricu = true;
	}
	
	IEnumerator	AktivirajPoklopac()
	{
		yield return new WaitForSeconds(0.3f);
		Poklopac.SetActive(true);
		yield return new WaitForSeconds(vreme_pre_prve_vatrice);
		zalepi_vatricu = true;
	}
	
	IEnumerator	Life()
	{
		yield return new WaitForSeconds(trajanje_solarijuma);
		transform.parent.parent.gameObject.SendMessage("Izbacen");
		if(zvuk_przenja)
		{
			ZvukPrzenjaLoop.Stop();	// Loop!!!
		}
	}

	void	NanesiDamage()
	{
		KontrolerHealth.SendMessage("Damage",r_b_oruzja);
	}


}
