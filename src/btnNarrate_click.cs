/*
 * Each release swaps the on and off materials and sets profile_check.narr_audio, which bgt1.Start
 * checks before playing its narrator clip; nar starts as on.
 */
using UnityEngine;

public class btnNarrate_click : MonoBehaviour
{
    public Material on, off;
    private bool nar = true;

    void OnMouseUp()
    {
        if (nar)
        {
            gameObject.renderer.material = off;
            profile_check.narr_audio = false;
            nar = false;
        }
        else
        {
            gameObject.renderer.material = on;
            profile_check.narr_audio = true;
            nar = true;
        }
    }
}
