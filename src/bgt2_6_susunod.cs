using UnityEngine;

/// <summary>
/// Next button shown after a correct answer; loads the riddle chosen in sunod.
/// </summary>
public class bgt2_6_susunod : MonoBehaviour
{
    public Texture clicked, unclicked;
    private float bugtong_id;

    void OnMouseDown()
    {
        renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        renderer.material.mainTexture = unclicked;
        // Reset so the next scene's wrong-answer check works from the start.
        bgt2_6.audio_wrong = true;
        Application.LoadLevel("lvl" + bgt2_6.level + "_bugtong" + bgt2_6.bugtong_nxt);
    }
}
