/*
 * Releasing the button sets profile_check.btnManlalaro, which btnPiliin_click clears again.
 */
using UnityEngine;

public class btnManlalaro_click : MonoBehaviour
{
    public Texture clicked, unclicked;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;

        profile_check.btnManlalaro = true;
    }
}
