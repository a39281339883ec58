/*
 * Object pool whose idle members are kept as children of this transform. Each request reuses child
 * 0. When there are no children, it instantiates the prefab and gives its PoolKapUMoru the pool
 * and a parking position of (-200,-200,0), so the object can return itself. The taken object is
 * activated along with its children, then usually detached or moved under another parent. That
 * removes it from the pool until PoolKapUMoru puts it back.
 */
using UnityEngine;

public class PoolBoy : MonoBehaviour {
	
	/// <summary>
	/// The prefab root needs PoolKapUMoru. The fresh-instance path of Instanciraj_i_Aktiviraj also
	/// reads the prefab's first child, so it needs at least one child.
	/// </summary>
	public GameObject prefab_objekta;
	
	public void Aktiviraj(Vector3 pozicija)
	{
		int br_objekata_u_bazenu = transform.childCount;
		if(br_objekata_u_bazenu != 0)
		{
			Postavi_Aktiviraj_i_Odparentuj(pozicija);
		}
		else
		{
			// The new instance is parented here first so the shared code can treat it as child 0.
			GameObject o = Instantiate(prefab_objekta) as GameObject;
			o.transform.parent = transform;
			o.transform.GetComponent<PoolKapUMoru>().pool_iz_koga_potice = transform;
			o.transform.GetComponent<PoolKapUMoru>().osnovna_pozicija = new Vector3(-200,-200,0);
			Postavi_Aktiviraj_i_Odparentuj(pozicija);
		}

	}
	
	private void Postavi_Aktiviraj_i_Odparentuj(Vector3 pozicija)
	{
		transform.GetChild(0).position = pozicija;
		transform.GetChild(0).gameObject.SetActive(true);
		AkoImaDecuAktivirajINjih();
		// Detaching comes last because the object must still be child 0 while it is positioned and
		// activated.
		transform.GetChild(0).parent = null;
	}
	
	/// <summary>
	/// A reused object stays parented to the pool, so it remains child 0 and is what the next
	/// request returns. A fresh instance is not parented to the pool.
	/// </summary>
	public GameObject Instanciraj_i_Aktiviraj()
	{
		int br_objekata_u_bazenu = transform.childCount;
		if(br_objekata_u_bazenu != 0)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			AkoImaDecuAktivirajINjih();
			return transform.GetChild(0).gameObject;
		}
		else
		{
			GameObject o = Instantiate(prefab_objekta) as GameObject;
			o.transform.GetComponent<PoolKapUMoru>().pool_iz_koga_potice = transform;
			o.transform.GetComponent<PoolKapUMoru>().osnovna_pozicija = new Vector3(-200,-200,0);
			o.SetActive(true);
			// Here the children of the new object's first child are enabled, one level deeper than
			// AkoImaDecuAktivirajINjih goes for pooled objects.
			if(o.transform.GetChild(0).childCount != 0)
			{
				int br_c_i_c = o.transform.GetChild(0).childCount;
				for(int i=0; i<br_c_i_c; i++)
				{
					o.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
				}
			}
			return o;
		}
	}
	
	/// <summary>
	/// Enables every direct child of the pool's child 0, so it must run before that object is
	/// detached.
	/// </summary>
	private void AkoImaDecuAktivirajINjih()
	{
		if(transform.GetChild(0).childCount != 0)
		{
			int br_c_i_c = transform.GetChild(0).childCount;
			for(int i=0; i<br_c_i_c; i++)
			{
				transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
			}
		}
	}
	
	public void Aktiviraj_i_Parentuj(Vector3 pozicija, Transform t)
	{
		int br_objekata_u_bazenu = transform.childCount;
		if(br_objekata_u_bazenu != 0)
		{
			transform.GetChild(0).position = pozicija;
			// Rotation is reset to identity before the object is handed to parent t.
			transform.GetChild(0).rotation = Quaternion.Euler(0,0,0);
			transform.GetChild(0).gameObject.SetActive(true);
			AkoImaDecuAktivirajINjih();
			transform.GetChild(0).parent = t;
		}
		else
		{
			GameObject o = Instantiate(prefab_objekta) as GameObject;
			o.transform.parent = transform;
			o.transform.GetComponent<PoolKapUMoru>().pool_iz_koga_potice = transform;
			o.transform.GetComponent<PoolKapUMoru>().osnovna_pozicija = new Vector3(-200,-200,0);
			// After instancing, the new object is the only child, so GetChild(0) refers to it.
			transform.GetChild(0).position = pozicija;
			transform.GetChild(0).rotation = Quaternion.Euler(0,0,0);
			transform.GetChild(0).gameObject.SetActive(true);
			AkoImaDecuAktivirajINjih();
			transform.GetChild(0).parent = t;
		}
	}
}
