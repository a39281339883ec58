/*
 * Restores a saved background choice at start-up and applies it to the scene. It sets the
 * pozadina_iza scale and position, the main camera background colour, the patos height, the
 * material texture, a sound controller and one active object from Elementi_za_pozadine. Start
 * reads the 1-based choice from PlayerPrefs. PromeniPozadinu saves that choice and turns it into a
 * 0-based index, which Aktiviraj_Pozadinu and Aktiviraj_Elemente then apply.
 */
using UnityEngine;

public class PromeniPozadinuNaKlik : MonoBehaviour {

    public Material materijalzapozadinu;

    public Transform pozadina_iza;

    public Transform patos;

    public GameObject[] Elementi_za_pozadine;

    public Color boja_za_bckg_kamere_Aspen;
    public Color boja_za_bckg_kamere_Kineski;

    public Color boja_za_bckg_kamere_Pariz;
    public Color boja_za_bckg_kamere_French_Riv;
    public Color boja_za_bckg_kamere_Celebwood;

    public GameObject Kontroler_zvuka;

    void Start () {

        // With no saved key, choice 3 is applied and saved, so later runs take the else branch.
        if (!PlayerPrefs.HasKey("pozadina"))
        {
            PromeniPozadinu(3);
        }
        else
        {
            PromeniPozadinu( PlayerPrefs.GetInt("pozadina") );
        }


    }


    void Update () {
		
	}

    private void PromeniPozadinu(int indeks)
    {
        PlayerPrefs.SetInt("pozadina", indeks);

        // The stored value is 1-based, while the branches, texture names and array are 0-based.
        // For example, choice 3 becomes index 2, which selects the Pariz colour, Pozadine/2 and
        // Elementi_za_pozadine[2].
        indeks--;

        Aktiviraj_Pozadinu(indeks);

        Aktiviraj_Elemente(indeks);


    }


    // 02022018 dodao patosa
    private void Aktiviraj_Pozadinu(int indeks)
    {

        // Indices 0 to 4 each set scale, position, camera colour and patos height. Any other index
        // leaves those four unchanged.
        if(indeks == 0)
        {
            pozadina_iza.localScale = new Vector3(73.58084f, 40f, 1f);
            pozadina_iza.localPosition = new Vector3(0f, 12f, 50f);
            Camera.main.backgroundColor = boja_za_bckg_kamere_Aspen;
            patos.transform.position = new Vector3(0f, -20f, 0f);
        }
        else
            if(indeks == 1)
            {
                pozadina_iza.localScale = new Vector3(73.58084f, 48.925f, 1f);
                pozadina_iza.localPosition = new Vector3(0f, 3.9f, 50f);
                Camera.main.backgroundColor = boja_za_bckg_kamere_Kineski;
                patos.transform.position = new Vector3(0f, -20f, 0f);

        }
        else
                if(indeks == 2)
                {
            pozadina_iza.localScale = new Vector3(73.58084f, 48.925f, 1f);
            pozadina_iza.localPosition = new Vector3(0f, 3.9f, 50f);
            Camera.main.backgroundColor = boja_za_bckg_kamere_Pariz;
            patos.transform.position = new Vector3(0f, -20f, 0f);
                }
                else
                    if(indeks == 3)
                    {
            pozadina_iza.localScale = new Vector3(73.58084f, 48.925f, 1f);
            pozadina_iza.localPosition = new Vector3(0f, 3.9f, 50f);
            Camera.main.backgroundColor = boja_za_bckg_kamere_French_Riv;
            patos.transform.position = new Vector3(0f, -18f, 0f);
                    }
                    else
                        if(indeks == 4)
                        {
             pozadina_iza.localScale = new Vector3(73.58084f, 48.925f, 1f);
            pozadina_iza.localPosition = new Vector3(0f, 3.9f, 50f);
            Camera.main.backgroundColor = boja_za_bckg_kamere_Celebwood;
            patos.transform.position = new Vector3(0f, -20f, 0f);


                        }

        // The texture is loaded from Resources by index, for example index 3 loads Pozadine/3.
        materijalzapozadinu.mainTexture = Resources.Load<Texture2D>("Pozadine/" + indeks);

        // Sends the 1-based choice back. DontRequireReceiver means no error is raised when nothing
        // on Kontroler_zvuka handles Pozadinska.
        Kontroler_zvuka.SendMessage("Pozadinska",indeks + 1, SendMessageOptions.DontRequireReceiver);

        // rasteretio!
        Resources.UnloadUnusedAssets();

    }


    private void Aktiviraj_Elemente(int indeks)
    {

        // Deactivates every element except the chosen one and then activates it, so the chosen
        // element is never briefly switched off.
        for (int i = 0; i < Elementi_za_pozadine.Length; i++)
        {
            if (i != indeks)
            {
                Elementi_za_pozadine[i].SetActive(false);
            }
        }

        Elementi_za_pozadine[indeks].SetActive(true);

    }



}
