/*
 * On release, clears profile_check.btnExit and returns to the main scene; btnYes quits instead.
 */
using UnityEngine;

public class btnNo : MonoBehaviour
{
    public Texture clicked, unclicked;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        profile_check.btnExit = false;
        Application.LoadLevel("main");
    }
}
