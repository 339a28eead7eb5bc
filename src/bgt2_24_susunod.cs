/*
 * A next button. It sets bgt2_24.audio_wrong back to true and loads the scene for bugtong_nxt,
 * which rand chose when the puzzle was solved.
 */
using UnityEngine;

public class bgt2_24_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		bgt2_24.audio_wrong = true;
		Application.LoadLevel ("lvl" + bgt2_24.level + "_bugtong" + bgt2_24.bugtong_nxt);
	}
}
