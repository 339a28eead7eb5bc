/*
 * Next button shown after a correct answer. It re-arms audio_wrong and loads the scene for
 * bugtong_nxt, which rand chose and sunod prepared a score row for.
 */
using UnityEngine;

public class bgt2_19_susunod : MonoBehaviour {
    public Texture clicked;
    public Texture unclicked;
    private float bugtong_id;

    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        bgt2_19.audio_wrong = true;
        Application.LoadLevel("lvl" + bgt2_19.level + "_bugtong" + bgt2_19.bugtong_nxt + "");
    }
}
