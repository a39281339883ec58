/*
 * Refreshes EasyFontTextMesh labels across the UI, limited to panels active in the hierarchy. The
 * entry method always refreshes two fixed label arrays, then at most one array from the chain of
 * panel holders, then mission, tutorial and instruction labels. Other active panels are asked by
 * message to refresh their own text. Each array goes through one helper that calls
 * RefreshMeshEditor on every element carrying that component.
 */
using UnityEngine;

public class Za_Windows_text_refresh_na_resume : MonoBehaviour {

    /// <summary>
    /// These two arrays are refreshed on every call, whatever panel is open; the others depend on
    /// their holder being active.
    /// </summary>
    public Transform[] tekstovi_na_glavnom_ekranu;
    public Transform[] tekstovi_interfejs_top;

    /// <summary>
    /// Each holder's activeInHierarchy picks which paired array gets refreshed, so each holder must
    /// be assigned even when its panel is rarely shown.
    /// </summary>
    public GameObject Oruzja_1_Holder;
    public Transform[] tekstovi_weapons_1;
    public GameObject Oruzja_2_Holder;
    public Transform[] tekstovi_weapons_2;
    public GameObject Oruzja_3_Holder;
    public Transform[] tekstovi_weapons_3;
    public GameObject Oruzja_4_Holder;
    public Transform[] tekstovi_weapons_4;
    public GameObject Oruzja_5_Holder;
    public Transform[] tekstovi_weapons_5;

    public GameObject Diktatori_Holder;
    public Transform[] tekstovi_dictator;

    public GameObject World_Holder;
    public Transform[] tekstovi_world;

    public GameObject Inventory_Holder;
    public Transform[] tekstovi_tools;

    public GameObject Shop_Holder;
    public Transform[] tekstovi_shop;

    public Transform Slot_Za_Misije_1;
    public Transform Slot_Za_Misije_2;
    public Transform Slot_Za_Misije_3;
    public Transform Slot_Za_Misije_Pom;
    public GameObject Misije_Holder;
    public Transform[] tekstovi_dijalog_missions;

    public GameObject Assemble_Weapon_Holder;
    public GameObject Assembling_Weapon_Holder;
    public GameObject Settings_Holder;
    public GameObject Assemble_Likovi_Holder;
    public GameObject Assembling_Likovi_Holder;
    public GameObject Reached_Lvl_Holder;
    public GameObject Rate_Holder;
    public GameObject Cloud_Save_Holder;
    public GameObject Daily_Bonus_Holder;
    public GameObject Exit_Holder;
    public GameObject Tutorial_Holder;
    public Transform[] tekstovi_tutorial;
    public Transform[] tekstovi_uputstva;


    /// <summary>
    /// No code in this class calls this method, so it runs only when something invokes it by name.
    /// </summary>
    void Refreshuj_Tekstove()
    {
        Refreshuj_Tekstove_(tekstovi_na_glavnom_ekranu);
        Refreshuj_Tekstove_(tekstovi_interfejs_top);

        // This is an else-if chain, so at most one array is refreshed here: if weapons panel 2 and
        // the shop are both active, only tekstovi_weapons_2 is refreshed.
        if (Oruzja_1_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_weapons_1);
        }else if (Oruzja_2_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_weapons_2);
        }else if (Oruzja_3_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_weapons_3);
        }else if (Oruzja_4_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_weapons_4);
        }else if (Oruzja_5_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_weapons_5);
        }else if (Diktatori_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_dictator);
        }else if (World_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_world);
        }else if (Inventory_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_tools);
        }else if (Shop_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_shop);
        }

        // The mission check is separate from the chain above, so it runs even when one of those
        // panels is also active.
        if (Misije_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_dijalog_missions);
            // The childCount guard skips empty slots, where GetChild(0) would throw; only the
            // first child of each slot gets the message. Message names are case-sensitive, so that
            // child needs a method named exactly Refreshuj_tekstove.
            if (Slot_Za_Misije_1.childCount > 0){Slot_Za_Misije_1.GetChild(0).gameObject.SendMessage("Refreshuj_tekstove", SendMessageOptions.DontRequireReceiver);}
            if (Slot_Za_Misije_2.childCount > 0){Slot_Za_Misije_2.GetChild(0).gameObject.SendMessage("Refreshuj_tekstove", SendMessageOptions.DontRequireReceiver);}
            if (Slot_Za_Misije_3.childCount > 0){Slot_Za_Misije_3.GetChild(0).gameObject.SendMessage("Refreshuj_tekstove", SendMessageOptions.DontRequireReceiver);}
            if (Slot_Za_Misije_Pom.childCount > 0){Slot_Za_Misije_Pom.GetChild(0).gameObject.SendMessage("Refreshuj_tekstove", SendMessageOptions.DontRequireReceiver);}
        }

        // SendMessage reaches every MonoBehaviour on the holder's own GameObject, not its
        // children; DontRequireReceiver means a holder with no matching method is skipped without
        // error.
        if (Assemble_Weapon_Holder.activeInHierarchy) { Assemble_Weapon_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Assembling_Weapon_Holder.activeInHierarchy) { Assembling_Weapon_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Settings_Holder.activeInHierarchy) { Settings_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Assemble_Likovi_Holder.activeInHierarchy) { Assemble_Likovi_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Assembling_Likovi_Holder.activeInHierarchy) { Assembling_Likovi_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Reached_Lvl_Holder.activeInHierarchy) { Reached_Lvl_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Rate_Holder.activeInHierarchy) { Rate_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Cloud_Save_Holder.activeInHierarchy) { Cloud_Save_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }
        if (Exit_Holder.activeInHierarchy) { Exit_Holder.SendMessage("Refreshuj_Tekstove", SendMessageOptions.DontRequireReceiver); }

        if (Tutorial_Holder.activeInHierarchy)
        {
            Refreshuj_Tekstove_(tekstovi_tutorial);
        }

        // Unlike the helper, this loop also checks each label's own activeInHierarchy, so hidden
        // labels in this array are skipped.
        for (int i = 0; i < tekstovi_uputstva.Length; i++)
        {
            if (tekstovi_uputstva[i].gameObject.activeInHierarchy && tekstovi_uputstva[i].GetComponent<EasyFontTextMesh>() != null)
            {
                tekstovi_uputstva[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor();
            }
        }

    }

    /// <summary>
    /// Refreshes every element that has an EasyFontTextMesh, active or not; elements without one
    /// are skipped.
    /// </summary>
    void Refreshuj_Tekstove_(Transform[] niz_tekstova)
    {
        for (int i = 0; i < niz_tekstova.Length; i++)
        {
            if (niz_tekstova[i].GetComponent<EasyFontTextMesh>() != null) { niz_tekstova[i].GetComponent<EasyFontTextMesh>().RefreshMeshEditor(); }
        }
    }
}
