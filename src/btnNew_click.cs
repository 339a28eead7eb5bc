/*
 * Shows the pressed texture while held and sets profile_check.btnNew on release.
 */
using UnityEngine;

public class btnNew_click : MonoBehaviour
{
    public Texture clicked, unclicked;
   
    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        profile_check.btnNew = true;
   }
}
