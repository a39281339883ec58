/*
 * On enable, the object aims about its z axis toward a target built from
 * `Podesavanja.donjeLevoCose` and `gornjeDesnoCose`, then activates its first child. The target
 * depends on which side of `granica_za_levo_desno` and `granica_za_gore_dole` it lies.
 * `VratiNaMesto` reparents it to `tatko` and deactivates it.
 */
using UnityEngine;

public class Raketa_postavljanje_i_usmeravanje : MonoBehaviour
{
    public Transform tatko;

    public float granica_za_levo_desno;
    public float granica_za_gore_dole;
    Vector3 cilj = new Vector3(0, 0, 0);




    void OnEnable()
    {
        // Right and above the limits aims at `donjeLevoCose`; right and below mixes
        // `donjeLevoCose.x` with `gornjeDesnoCose.y`. Left and above mixes `gornjeDesnoCose.x`
        // with `donjeLevoCose.y`, and otherwise it aims at `gornjeDesnoCose`.
        if (transform.position.x > granica_za_levo_desno)
        {
            if (transform.position.y > granica_za_gore_dole)
            {
                cilj = Podesavanja.donjeLevoCose;
                cilj.z = 0;
            }
            else
            {
                cilj.x = Podesavanja.donjeLevoCose.x;
                cilj.y = Podesavanja.gornjeDesnoCose.y;
                cilj.z = 0;

            }
        }
        else if (transform.position.y > granica_za_gore_dole)
        {

            cilj.x = Podesavanja.gornjeDesnoCose.x;
            cilj.y = Podesavanja.donjeLevoCose.y;
            cilj.z = 0;

        }
        else
        {

            cilj = Podesavanja.gornjeDesnoCose;
            cilj.z = 0;
        }
        // 57.3 approximates degrees per radian, so a target straight above gives 90°.
        float angle = 57.3f * Mathf.Atan2((cilj.y - transform.position.y), (cilj.x - transform.position.x));
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.GetChild(0).gameObject.SetActive(true);

    }

    public void VratiNaMesto()
    {
        transform.parent = tatko;
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
