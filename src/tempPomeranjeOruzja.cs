/*
 * Turns collisions with objects tagged lutka into damage by sending a Damage message with
 * r_b_oruzja to KontrolerHealth, after which a coroutine blocks further hits for a set time.
 * Optional particles spawn at the contact point, and a hit sound plays for certain weapon numbers
 * and animation states.
 */
using UnityEngine;
using System.Collections;

public class tempPomeranjeOruzja : MonoBehaviour
{
    public GameObject KontrolerHealth;
    public int r_b_oruzja = 3;
    private bool dozvolaZaDamage = true;
    public float vreme_posle_kog_omoguci_damage = 0.3f;
    public bool partikli_na_udarac;
    public PoolBoy BazenPartikli_Levo;
    public PoolBoy BazenPartikli_Desno;
    public bool zvuk_udarca;
    public AudioSource Zvuk_udarca_1;

    /// <summary>
    /// Disabling the object ends its coroutines, which could leave hits blocked; this stops any
    /// pending CekCek by name and allows hits again.
    /// </summary>
    void OnEnable()
    {
        StopCoroutine("CekCek");
        dozvolaZaDamage = true;
    }

    private void OnCollisionEnter(Collision o)
    {
        if (dozvolaZaDamage)
            if (o.gameObject.CompareTag("lutka"))
            {
			    dozvolaZaDamage = false;
			    this.DodeliDamage();
			    StartCoroutine("CekCek");
                if (this.partikli_na_udarac)
                    if (this.transform.position.x - o.transform.position.x > 0)
                        this.BazenPartikli_Levo.Aktiviraj(o.contacts[0].point);
                    else
                        this.BazenPartikli_Desno.Aktiviraj(o.contacts[0].point);
            }
    }
	
	private IEnumerator CekCek ()
	{
	    yield return new WaitForSeconds(this.vreme_posle_kog_omoguci_damage);
	    dozvolaZaDamage = true;
    }
	
	private void DodeliDamage ()
    {
        this.KontrolerHealth.SendMessage("Damage", this.r_b_oruzja);
        if (this.zvuk_udarca)
            if(EkranSettings.zvuk)
			{
				if((r_b_oruzja == 43 || r_b_oruzja == 217) && animation.IsPlaying("swordFishCombo"))
				{
					Zvuk_udarca_1.Play();
					return;
				}
				
				if((r_b_oruzja == 38 || r_b_oruzja == 211) && animation.IsPlaying("scytheCombo"))
				{
					Zvuk_udarca_1.Play();
					// This cooldown is used by the CekCek started right after this call and by
					// later hits: 0.1 seconds in the combo, 0.4 in the normal swing.
					vreme_posle_kog_omoguci_damage = 0.1f;
				}
				else if((r_b_oruzja == 38 || r_b_oruzja == 211) && animation.IsPlaying("scytheNormal"))
				{
					Zvuk_udarca_1.Play();
					vreme_posle_kog_omoguci_damage = 0.4f;
				}
				else if(r_b_oruzja == 206)
				{
					Zvuk_udarca_1.Play();

				}
			}
    }
}
