/*
 * Each release swaps the material and sets AudioListener.volume to 0 or 1, muting or restoring all
 * game audio; vol starts as on.
 */
using UnityEngine;

public class btnVolume : MonoBehaviour
{
    public Material on, off;
    private bool vol = true;
   
    void OnMouseUp()
    {
        if(vol)
        {
            gameObject.renderer.material = off;
            AudioListener.volume = 0F;
            vol = false;
        }
        else
        {
            gameObject.renderer.material = on;
            AudioListener.volume = 1F;
            vol = true;
        }
    }

}
