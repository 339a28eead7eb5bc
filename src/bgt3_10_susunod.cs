/*
 * A next button that sets audio_wrong back to true and loads the scene of bugtong_nxt, which
 * bgt3_10.sunod chose, for example lvl3_bugtong12.
 */
using UnityEngine;

public class bgt3_10_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown () {
		renderer.material.mainTexture = clicked; 	
	}
	
	void OnMouseUp () {
		renderer.material.mainTexture = unclicked;
		bgt3_10.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_10.level+"_bugtong" + bgt3_10.bugtong_nxt);
	}
}
