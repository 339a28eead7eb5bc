/*
 * Loads the next puzzle that was already chosen and stored in bgt3_30.bugtong_nxt, after setting
 * audio_wrong back to true; the button swaps textures while it is held.
 */
using UnityEngine;

public class bgt3_30_susunod : MonoBehaviour {

	private float bugtong_id;
    public Texture clicked, unclicked;
	
    void OnMouseDown()
    {
     gameObject.renderer.material.mainTexture = clicked;
    }
    
    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        bgt3_30.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_30.level+"_bugtong"+bgt3_30.bugtong_nxt);		
    }
}
