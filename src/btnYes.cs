/*
 * Shows the pressed texture while held and quits on release; Application.Quit does nothing in the
 * editor.
 */
using UnityEngine;

public class btnYes : MonoBehaviour
{
    public Texture clicked, unclicked;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        Application.Quit();
    }
}
