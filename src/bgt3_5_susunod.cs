/*
 * Next button: on release it sets bgt3_5.audio_wrong again and loads the scene for bugtong_nxt,
 * the riddle rand chose when the answer was found.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_5_susunod : MonoBehaviour {

    public Texture clicked, unclicked;
    float bugtong_id;

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }
    
    void OnMouseUp(){
        gameObject.renderer.material.mainTexture = unclicked;
        
        bgt3_5.audio_wrong = true;
        Application.LoadLevel ("lvl"+bgt3_5.level+"_bugtong" + bgt3_5.bugtong_nxt);
    }
    
}
