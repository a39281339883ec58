/*
 * Flies the object in a straight line from where it is enabled to the point with the opposite x,
 * then moves it to a fixed reset point under tatko and disables it. During the flight it drops
 * objects from the nizMunicije pool at random times: once, or twice when dva_govanceta is set.
 * OnEnable picks the target and the drop times, and Update moves the object and triggers the
 * drops. NadjiOdgovarajuciIndeks chooses the next inactive pool entry in round-robin order, and
 * BaciGovance places and activates it.
 */
using UnityEngine;

public class KontrolerPticica : MonoBehaviour 
{
	private Vector3 pozicija_reset = new Vector3(200,200,0);
	public float brzina = 0.1f;
	private Vector3 krajnja_pozicija = new Vector3(0,0,0);
	public Transform tatko;
	private bool baceno_govance;
	public bool random_vreme_bacanja_govanceta =  true;
	public float donje_vreme_bacanja_govanceta = 2;
	public float gornje_vreme_bacanja_govanceta = 5;
	public bool dva_govanceta;
	private float vreme_bacanja_govanceta =  100;
	private float vreme_bacanja_govanceta_1 = 100;
	private float vreme_bacanja_govanceta_2 = 100;
	private bool baceno_jedno;
	public Transform[] nizMunicije;
	private int indeks = -1;
	private bool daLiPostojiMaxbrojAktivnih = true;
	public bool postavi_na_mesto_temp_govanceta;
	public Transform temp_govance;
	public bool zvuk_kretanja;
	public AudioSource ZvukKretanja;

	void OnEnable()
	{
		krajnja_pozicija = transform.position;
		krajnja_pozicija.x = -transform.position.x;
        baceno_govance = false;
		if(!dva_govanceta)
		{
			vreme_bacanja_govanceta = Time.time + Random.Range (donje_vreme_bacanja_govanceta, gornje_vreme_bacanja_govanceta);
		}
		else
		{
			baceno_jedno = false;
			vreme_bacanja_govanceta_1 = Time.time + Random.Range (donje_vreme_bacanja_govanceta, gornje_vreme_bacanja_govanceta - 2);
			// The second drop falls between one second after the first and the upper bound. For
			// example, if now is 10, the lower bound is 2 and the upper is 5, the first drop is in
			// [12,13] and the second is in [13,15].
			vreme_bacanja_govanceta_2 = Random.Range (vreme_bacanja_govanceta_1 + 1, Time.time + gornje_vreme_bacanja_govanceta);
		}
		if(zvuk_kretanja && EkranSettings.zvuk)
		{
			ZvukKretanja.Play();
		}
	}
	
	void OnDisable()
	{
		if(zvuk_kretanja)
		{
			ZvukKretanja.Stop();
		}
	}
	
    void Update () 
	{   
        float korak = brzina * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, krajnja_pozicija, korak);
        
		// Arrival is tested on x only, within one frame's step.
		if(Mathf.Abs(transform.position.x - krajnja_pozicija.x)< korak)
		{
			VratiObjekatNaMesto();
		}
		
		if(!baceno_govance)
		{
			if(!dva_govanceta)
			{
				if(Time.time > vreme_bacanja_govanceta)
				{
					baceno_govance = true;
					ProbajDaBacisGovance();
				}
			}
			else
			{
				// A failed first drop is retried every frame until the second time comes. The
				// second time gets only one attempt.
				if(Time.time > vreme_bacanja_govanceta_2)
				{
					baceno_govance = true;
					ProbajDaBacisGovance();
				}
				else if(!baceno_jedno && Time.time > vreme_bacanja_govanceta_1)
				{
					ProbajDaBacisGovance();
				}
			}
		}
    }
    
    public void ProbajDaBacisGovance()
    {
    	if(NadjiOdgovarajuciIndeks())
		{
			BaciGovance ();
			if(dva_govanceta)
			{
				baceno_jedno = true;
			}
		}
    }
    
    public void BaciGovance ()
    {
    	// Moving it to the object's parent keeps it from moving with the object or being disabled
    	// with it.
    	nizMunicije[indeks].transform.parent = transform.parent;
    	if(postavi_na_mesto_temp_govanceta)
    	{
    		nizMunicije[indeks].transform.position = temp_govance.transform.position;
    	}
    	else
    	{
    		nizMunicije[indeks].transform.position = transform.position;
    	}
    	nizMunicije[indeks].gameObject.SetActive(true);
    }
    
    private bool NadjiOdgovarajuciIndeks()
   {
      // The search starts one slot past the last used entry and wraps around. The pool must not be
      // empty.
      indeks++;
      if(indeks == nizMunicije.Length)
      {
         indeks = 0;
      }
      int pomocna = indeks;
      int br = 0;
      // For example, with three entries where 0 is active and 1 is free, the search ends at 1. If
      // every entry is active, br reaches the length and nothing is dropped.
      while(nizMunicije[pomocna].gameObject.activeInHierarchy && br < nizMunicije.Length)
      {
         br++;
         pomocna++;
         if(pomocna == nizMunicije.Length)
         {
            pomocna = 0;
         }
      }
      
      if(daLiPostojiMaxbrojAktivnih)
      {
         if(br != nizMunicije.Length)
         {
            indeks = pomocna;
            return true;
         }
         else
         {
         	return false;
         }
      }
      else
      {
         indeks = pomocna;
         return true;
      }
   }
   
   public void VratiObjekatNaMesto ()
   {
   		transform.position = pozicija_reset;
   		transform.parent = tatko;
   		gameObject.SetActive(false);
   }
   
}
