/*
 * A button that swaps its texture while pressed. On release it sets the shared sound flag and
 * loads the next puzzle scene, named from the shared level and next id.
 */
using UnityEngine;

public class bgt2_17_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_17.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_17.level+"_bugtong"+bgt2_17.bugtong_nxt);
	}

}
