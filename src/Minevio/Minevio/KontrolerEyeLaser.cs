/*
 * While enabled, keeps turning toward the ragdoll and firing pooled projectiles at it. OnEnable
 * gets the ragdoll from KontrolerSamoPostavi on tatko and starts a schedule: no shots for 2 s,
 * then at most one per second until 11.5 s. At that point the parent is moved to (200, 200, 0) and
 * Iskljuci_Se is sent to the grandparent. Each shot reuses the next inactive slot and launches it
 * along the aim.
 */
using UnityEngine;
using System.Collections;

public class KontrolerEyeLaser : MonoBehaviour {
	
	private float vreme_trajanja_oruzja = 11.5f;
	private Transform Ragdoll;
	private float vreme_pre_prvog_pucnja = 2f;
	private float fire_rate = 1f;
	private float inicijalni_ugao;
	private bool dozvoljeno_pucanje; 
	private bool	daLiPostojiMaxbrojAktivnih = true;
	private int		indeks = -1;
	private Vector3 impuls_zametak = new Vector3(0f, 0f, 0f);
	private	float	vreme;
	public Transform transform_za_polozaj_metka;
	private float ugaoparametar;
	public Transform[]	nizMunicije;
	public float koef_impulsa = 10f;
	public float random_ugla_pucanja_metka = 5f;
	public int r_b_oruzja = 101;
	public bool randomizovan_ugao_ispaljivanja_metka;
	public Transform tatko;
	public bool zvuk_tschew;
	public GameObject	Kontroler_zvuka;

	void OnEnable()
	{
		dozvoljeno_pucanje = false;
		StopCoroutine("Vrati");
		StartCoroutine("Vrati");
		Ragdoll = tatko.GetComponent<KontrolerSamoPostavi>().Ragdoll;
		Nanisani();
	}

	IEnumerator	Vrati()
	{
		yield return new WaitForSeconds(vreme_pre_prvog_pucnja);
		dozvoljeno_pucanje = true;
		// This wait is the remainder, so the time from enabling to shutdown is 11.5 s in total.
		yield return new WaitForSeconds(vreme_trajanja_oruzja - vreme_pre_prvog_pucnja);
		Vrati_fja();
	}

	void	Vrati_fja()
	{
		transform.parent.position = new Vector3(200f, 200f, 0f);
		transform.parent.parent.gameObject.SendMessage("Iskljuci_Se", SendMessageOptions.DontRequireReceiver);
	}

	void	Nanisani()
	{
		// Gives the angle in degrees from the ragdoll toward this object (57.3 ≈ 180/π), so local
		// +x points away from the target.
		float ugao = 57.3f * Mathf.Atan2(transform.position.y - Ragdoll.transform.position.y,
		                                       transform.position.x - Ragdoll.transform.position.x) + inicijalni_ugao;
		transform.rotation = Quaternion.AngleAxis(ugao, Vector3.forward);
	}

	// Update is called once per frame
	void Update ()
	{
		Nanisani();
		// Aiming runs every frame, even before firing is allowed. The pool search comes before the
		// rate check, so indeks also moves on frames that do not fire.
		if (dozvoljeno_pucanje && NadjiOdgovarajuciIndeks() && vreme < Time.time)
		{
			vreme = Time.time + fire_rate;
			Pucaj();
		}
	}

	void	Pucaj()
	{
		// Moving the projectile under the grandparent detaches it from this rotating object, so
		// later aiming does not drag it along.
		nizMunicije[indeks].transform.parent = transform.parent.parent;
		nizMunicije [indeks].transform.position = transform_za_polozaj_metka.transform.position;

		float	random_koef_rotacije = 0f;
		if (randomizovan_ugao_ispaljivanja_metka)
		{
			random_koef_rotacije = Random.Range(-random_ugla_pucanja_metka, random_ugla_pucanja_metka);
		}
		// 0.0175 ≈ π/180 converts degrees back to radians. The minus sign flips the away-facing
		// +x, so the projectile heads toward the ragdoll. For example, with no spread and
		// ugaoparametar 0, an aim of z = 180° gives a velocity of (+10, ≈0).
		impuls_zametak.x = -koef_impulsa * Mathf.Cos((transform.rotation.eulerAngles.z - ugaoparametar + random_koef_rotacije) * 0.0175f);
		impuls_zametak.y = -koef_impulsa * Mathf.Sin((transform.rotation.eulerAngles.z - ugaoparametar + random_koef_rotacije) * 0.0175f);
		nizMunicije[indeks].gameObject.SetActive(true); 
		nizMunicije[indeks].rigidbody.AddForce(impuls_zametak, ForceMode.VelocityChange);
		if (zvuk_tschew && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Puca", r_b_oruzja, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Uses the same round-robin free-slot search as the other launchers and returns false when
	/// every slot is active.
	/// </summary>
	private bool		NadjiOdgovarajuciIndeks()
	{
		indeks++;
		if (indeks == nizMunicije.Length)
		{
			indeks = 0;
		}
		int		i = indeks;
		int		counter = 0;
		while (nizMunicije[i].gameObject.activeInHierarchy && counter < nizMunicije.Length)
		{
			counter++;
			i++;
			if (i == nizMunicije.Length)
			{
				i = 0;
			}
		}
		if (daLiPostojiMaxbrojAktivnih)
		{
			if (counter != nizMunicije.Length)
			{
				indeks = i;
				return (true);
			}
			else
			{
				return (false);
			}
		}
		else
		{
			indeks = i;
			return (true);
		}
	}
}
