/*
 * Next button: on release it re-arms bgt8's sound flag and loads the scene of the riddle that
 * bgt8.rand picked when the current one was solved.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt8_susunod : MonoBehaviour {
    public Texture clicked, unclicked;

    float bugtong_id;

	void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        // A static field keeps its value across scene loads, so it is reset here or a later bgt8
        // screen would start with its sounds off.
        bgt8.audio_wrong = true;

        Application.LoadLevel("lvl" + bgt8.level + "_bugtong" + bgt8.bugtong_nxt);
    }
}
