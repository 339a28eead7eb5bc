/*
 * A next button that swaps its texture while pressed. On release it re-arms the correct-sound flag
 * and loads the puzzle that bgt2_18 chose in rand.
 */
using UnityEngine;

public class bgt2_18_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_18.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_18.level+"_bugtong"+bgt2_18.bugtong_nxt);
	}

}
