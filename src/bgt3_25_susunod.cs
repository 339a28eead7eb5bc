/*
 * Press-and-release button. On release it sets bgt3_25.audio_wrong and loads the scene
 * lvl{level}_bugtong{bugtong_nxt}, built from bgt3_25's statics.
 */
using UnityEngine;

public class bgt3_25_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown() {
		GetComponent<Renderer>().material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		GetComponent<Renderer>().material.mainTexture = unclicked;
		bgt3_25.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt3_25.level + "_bugtong" + bgt3_25.bugtong_nxt);
	}
}
