/*
 * Next button after a correct answer: sets bgt5_2.audio_wrong back to true, since statics survive
 * scene loads, and loads the scene for bgt5_2.bugtong_nxt, such as "lvl5_bugtong3".
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_2_susunod : MonoBehaviour {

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
        
        bgt5_2.audio_wrong = true;
        Application.LoadLevel("lvl"+bgt5_2.level+"_bugtong"+bgt5_2.bugtong_nxt);
    }
    
}
