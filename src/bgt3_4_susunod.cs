/*
 * Loads the puzzle stored in bgt3_4.bugtong_nxt, which rand chose after a correct answer, and sets
 * audio_wrong back to true first.
 */
using UnityEngine;

public class bgt3_4_susunod : MonoBehaviour {

	private float bugtong_id;
    public Texture clicked, unclicked;
	
    void OnMouseDown()
    {
     gameObject.renderer.material.mainTexture = clicked;
    }
    
    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        bgt3_4.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_4.level+"_bugtong"+bgt3_4.bugtong_nxt);		
    }
}
