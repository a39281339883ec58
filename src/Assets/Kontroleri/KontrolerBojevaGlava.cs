/*
 * A timed warhead effect: when the object is enabled, a coroutine sheds five layers of paired left
 * and right shell pieces, one stage after each delay. Each stage frees a pair's rigidbodies,
 * flings the two halves up and apart with mirrored force and torque, then shows the next inner
 * layer's parent. After the last delay it explodes: an optional sound, pooled particles, an
 * overlap-sphere pass that sends one Damage message and pushes nearby rigidbodies, and a camera
 * shake. A reset then reparents the object, restores every piece's local pose and deactivates it,
 * so enabling it again replays the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class KontrolerBojevaGlava : MonoBehaviour {
	public Transform tatko;
	public GameObject KontrolerHealth;
	public Transform b_glava_sloj_1_levo;
	public Transform b_glava_sloj_1_desno;
	public Transform b_glava_sloj_2_levo;
	public Transform b_glava_sloj_2_desno;
	public Transform b_glava_sloj_3_levo;
	public Transform b_glava_sloj_3_desno;
	public Transform b_glava_sloj_4_levo;
	public Transform b_glava_sloj_4_desno;
	public Transform b_glava_sloj_5_levo;
	public Transform b_glava_sloj_5_desno;
	public PoolBoy BazenEksplozije;
	/// <summary>
	/// Sent as the argument of both the sound controller's Eksplozija message and the health
	/// controller's Damage message.
	/// </summary>
	public int r_b_oruzja=5;
	/// <summary>
	/// Radius of the OverlapSphere that picks which colliders are affected; radijus_eksplozije only
	/// sets the falloff range inside AddExplosionForce.
	/// </summary>
	public float radiusDemidza = 20;
	
	public float eksplozivna_sila_za_lutku =100000;
	public float eksplozivna_sila_za_ostalo =50000;
	public float radijus_eksplozije=30;
	/// <summary>
	/// Set to true at the start of each damage pass, so only the first collider tagged "lutka"
	/// triggers Damage, even when one target has several such colliders.
	/// </summary>
	bool jednomdamage;
	
	public float vreme_pre_ljustenja_1 = 1;
	public float vreme_pre_ljustenja_2 = 1;
	public float vreme_pre_ljustenja_3 = 1;
	public float vreme_pre_ljustenja_4 = 1;
	public float vreme_pre_eksplozije = 1;
	public bool zvuk;
	public GameObject Kontroler_zvuka;
	
	/// <summary>
	/// Rest pose that the reset restores; the two halves sit mirrored on the local y axis, and the
	/// right one is turned 180 degrees about y and z.
	/// </summary>
	Vector3 lok_poz_desno = new Vector3(0,.1825f,0);
	Vector3 lok_poz_levo = new Vector3(0,-.1825f,0);
	
	Vector3 lok_rot_desno = new Vector3(0.0f,180f,180f);
	Vector3 lok_rot_levo = new Vector3(0,0,0);
	
	/// <summary>
	/// Stopping before starting keeps a re-enable from running two sequences at once; the reset
	/// left the body kinematic, so it is freed here.
	/// </summary>
	void OnEnable()
	{
		StopCoroutine("BojevaGlava");
		transform.rigidbody.isKinematic=false;
		StartCoroutine("BojevaGlava");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Stages run in order 5, 4, 3, 2 and 1, so the whole run lasts the sum of the five delay
	/// fields.
	/// </summary>
	IEnumerator BojevaGlava()
	{
		float sila_50 = 100;
		float sila_35 = 70;
		float sila_20 = 40;
		float sila_15 = 30;
				
		float random_gr_5 = 5;
		float random_gr_4 = 4;
		float random_gr_3 = 3;
		float random_gr_2 = 2;
		float random_gr_1 = 1;
		
		float koeficijent = 1.2f;
		
		yield return new WaitForSeconds(vreme_pre_ljustenja_1);
				
		// Both bounds are equal, so Random.Range returns 95 here and sila1 = 1.2 * 95 = 114; sila2
		// = 1.2 * 38 = 45.6.
		float sila1 = koeficijent * Random.Range(sila_50-random_gr_5, sila_50-random_gr_5);
		float sila2 = koeficijent * Random.Range(sila_20-random_gr_2, sila_20-random_gr_2);		
		
		// Pieces must be non-kinematic before the force calls, because forces on a kinematic
		// rigidbody have no effect.
		b_glava_sloj_5_levo.rigidbody.isKinematic = false;
		b_glava_sloj_5_desno.rigidbody.isKinematic = false;
		
		// VelocityChange ignores mass; the left half gets +x and the right half -x, each with
		// opposite z torque, so the pair opens symmetrically.
		b_glava_sloj_5_levo.rigidbody.AddForce(sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_5_levo.rigidbody.AddTorque(0,0,-sila1,ForceMode.VelocityChange);
		
		b_glava_sloj_5_desno.rigidbody.AddForce(-sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_5_desno.rigidbody.AddTorque(0,0,sila1,ForceMode.VelocityChange);
		
		
		// The inner layer stays hidden until the outer one has flown off, because the reset
		// deactivates the parents of layers 4 to 1.
		b_glava_sloj_4_levo.transform.parent.gameObject.SetActive(true);
		if(zvuk && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Arming_Warhead",SendMessageOptions.DontRequireReceiver);
		}
				
		
		yield return new WaitForSeconds(vreme_pre_ljustenja_2);
		
		
		
		sila1 = koeficijent * Random.Range(sila_50-random_gr_4, sila_50-random_gr_4);
		sila2 = koeficijent * Random.Range(sila_20-random_gr_3, sila_20-random_gr_3);
		
		b_glava_sloj_4_levo.rigidbody.isKinematic = false;
		b_glava_sloj_4_desno.rigidbody.isKinematic = false;
		
		b_glava_sloj_4_levo.rigidbody.AddForce(sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_4_levo.rigidbody.AddTorque(0,0,-sila1,ForceMode.VelocityChange);
		
		b_glava_sloj_4_desno.rigidbody.AddForce(-sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_4_desno.rigidbody.AddTorque(0,0,sila1,ForceMode.VelocityChange);
		
		
		
		b_glava_sloj_3_levo.transform.parent.gameObject.SetActive(true);
		if(zvuk && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Arming_Warhead",SendMessageOptions.DontRequireReceiver);
		}
				
		
		yield return new WaitForSeconds(vreme_pre_ljustenja_3);
		
		
		
		sila1 = koeficijent * Random.Range(sila_35-random_gr_3, sila_35-random_gr_3);
		sila2 = koeficijent * Random.Range(sila_15-random_gr_2, sila_15-random_gr_2);
		
		b_glava_sloj_3_levo.rigidbody.isKinematic = false;
		b_glava_sloj_3_desno.rigidbody.isKinematic = false;
		
		b_glava_sloj_3_levo.rigidbody.AddForce(sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_3_levo.rigidbody.AddTorque(0,0,-sila1,ForceMode.VelocityChange);
		
		b_glava_sloj_3_desno.rigidbody.AddForce(-sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_3_desno.rigidbody.AddTorque(0,0,sila1,ForceMode.VelocityChange);
		
		
		
		b_glava_sloj_2_levo.transform.parent.gameObject.SetActive(true);
		if(zvuk && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Arming_Warhead",SendMessageOptions.DontRequireReceiver);
		}
				
		
		yield return new WaitForSeconds(vreme_pre_ljustenja_4);
		
		
		
		
		sila1 = koeficijent * Random.Range(sila_35-random_gr_2, sila_35-random_gr_2);
		sila2 = koeficijent * Random.Range(sila_15-random_gr_1, sila_15-random_gr_1);
		
		b_glava_sloj_2_levo.rigidbody.isKinematic = false;
		b_glava_sloj_2_desno.rigidbody.isKinematic = false;
		
		b_glava_sloj_2_levo.rigidbody.AddForce(sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_2_levo.rigidbody.AddTorque(0,0,-sila1,ForceMode.VelocityChange);
		
		b_glava_sloj_2_desno.rigidbody.AddForce(-sila2,sila1,0,ForceMode.VelocityChange);
		b_glava_sloj_2_desno.rigidbody.AddTorque(0,0,sila1,ForceMode.VelocityChange);
		
		
		
		b_glava_sloj_1_levo.transform.parent.gameObject.SetActive(true);
		if(zvuk && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Arming_Warhead",SendMessageOptions.DontRequireReceiver);
		}
				
		
		yield return new WaitForSeconds(vreme_pre_eksplozije);
		
		
		Eksplozija();
	}
	
	/// <summary>
	/// Velocities are cleared while the body is dynamic, then it is made kinematic so it stays
	/// parked at the restored local pose until the next run.
	/// </summary>
	void ResetujVrednostiLevo(Transform levi_obj)
	{
		levi_obj.rigidbody.isKinematic = false;
			levi_obj.rigidbody.velocity = Vector3.zero;
			levi_obj.rigidbody.angularVelocity = Vector3.zero;
			levi_obj.rigidbody.isKinematic = true;
			levi_obj.localPosition = lok_poz_levo;
			levi_obj.localRotation = Quaternion.Euler(lok_rot_levo);
	}
	
	void ResetujVrednostiDesno(Transform desni_obj)
	{
		desni_obj.rigidbody.isKinematic = false;
			desni_obj.rigidbody.velocity = Vector3.zero;
			desni_obj.rigidbody.angularVelocity = Vector3.zero;
			desni_obj.rigidbody.isKinematic = true;
			desni_obj.localPosition = lok_poz_desno;
			desni_obj.localRotation = Quaternion.Euler(lok_rot_desno);
	}
	
	void Eksplozija()
	{
		if(zvuk && EkranSettings.zvuk)
		{
			Kontroler_zvuka.SendMessage("Eksplozija",r_b_oruzja,SendMessageOptions.DontRequireReceiver);
		}
		AktivirajPartikleZaEksploziju();		
		// Physics.OverlapSphere returns every collider in range, the warhead's own collider
		// included; it is filtered below.
		Collider[] kolajderi = Physics.OverlapSphere (transform.position, radiusDemidza);		
		DodeliDamageISilu(kolajderi);
		
		Zadrmaj_Kameru();
		
		ResetujCeoObjekat();
	}
	
	void Zadrmaj_Kameru()
	{
		Camera.main.gameObject.SendMessage("Drma_Kamera",1);
	}
	
	void AktivirajPartikleZaEksploziju()
	{
		BazenEksplozije.Aktiviraj(transform.position);
	}
	
	void DodeliDamageISilu(Collider[] kolajderi)
	{
		jednomdamage= true;
		for (int i=0;i<kolajderi.Length;i++)
		{
			// Tagged targets always get the larger force; other colliders are pushed only if they
			// carry a rigidbody and are not this object.
			if (kolajderi[i].gameObject.CompareTag("lutka"))
			{
				if(jednomdamage)
				{
					jednomdamage = false;
				KontrolerHealth.SendMessage("Damage", r_b_oruzja );
				}
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_lutku, transform.position, radijus_eksplozije);
			}
			else if (kolajderi[i].transform!= transform && kolajderi[i].rigidbody)
			{
				kolajderi[i].rigidbody.AddExplosionForce(eksplozivna_sila_za_ostalo, transform.position, radijus_eksplozije);
			}
		}
	}
	
	void ResetujCeoObjekat()
	{		
		
		// Returned under tatko and moved to (200,200,0) so the next run starts from a known parent
		// and place.
		gameObject.transform.parent = tatko;
		gameObject.transform.position =new Vector3(200,200,0);
		
				
		ResetujVrednostiLevo(b_glava_sloj_1_levo);
		ResetujVrednostiLevo(b_glava_sloj_2_levo);
		ResetujVrednostiLevo(b_glava_sloj_3_levo);
		ResetujVrednostiLevo(b_glava_sloj_4_levo);
		ResetujVrednostiLevo(b_glava_sloj_5_levo);
		
		ResetujVrednostiDesno(b_glava_sloj_1_desno);
		ResetujVrednostiDesno(b_glava_sloj_2_desno);
		ResetujVrednostiDesno(b_glava_sloj_3_desno);
		ResetujVrednostiDesno(b_glava_sloj_4_desno);
		ResetujVrednostiDesno(b_glava_sloj_5_desno);
				
		
		
		// Layer 5 has no parent toggle here, because it is the outer shell that is shown from the
		// start of each run.
		b_glava_sloj_4_levo.transform.parent.gameObject.SetActive(false);
		b_glava_sloj_3_levo.transform.parent.gameObject.SetActive(false);
		b_glava_sloj_2_levo.transform.parent.gameObject.SetActive(false);
		b_glava_sloj_1_levo.transform.parent.gameObject.SetActive(false);
		
		transform.rigidbody.isKinematic = true;
		
		// Deactivating also ends the running coroutine, and the next SetActive(true) calls
		// OnEnable, which starts the sequence again.
		gameObject.SetActive(false);
		
	}
	
	IEnumerator CekajIVrati()
	{
		yield return new WaitForSeconds(5);
		
		ResetujCeoObjekat();
		
		
	}
}
