/*
 * A next button that re-arms bgt1's answer check and loads the scene of bgt1.bugtong_nxt, the
 * riddle picked after the last solve.
 */
using UnityEngine;
public class bgt1_susunod : MonoBehaviour
{
    public Texture clicked, unclicked;
    float bugtong_id;
    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        bgt1.audio_wrong = true;
        Application.LoadLevel("lvl"+bgt1.level+"_bugtong" + bgt1.bugtong_nxt);

    }
}
