/*
 * Sets Misije_Glavna.aktivan_led true while this object is enabled, false otherwise.
 */
using UnityEngine;

public class Ice_Block : MonoBehaviour
{
    void OnEnable()
    {
        Misije_Glavna.aktivan_led = true;
    }

    void OnDisable()
    {
        Misije_Glavna.aktivan_led = false;
    }
}
