/*
 * Next button after a correct answer: resets bgt5_20.audio_wrong, which survives scene loads, and
 * loads the scene for bgt5_20.bugtong_nxt, e.g. "lvl5_bugtong7".
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_20_susunod : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;
        
    private float bugtong_id;

    void OnMouseDown()
    {
        this.gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp()
    {
        this.gameObject.renderer.material.mainTexture = unclicked;
        
        bgt5_20.audio_wrong = true;
        Application.LoadLevel("lvl"+bgt5_20.level+"_bugtong"+bgt5_20.bugtong_nxt);
    }
    
}
