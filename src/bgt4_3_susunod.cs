/*
 * Next button: resets the static audio_wrong flag, which outlives scene loads, and loads the scene
 * for bgt4_3.bugtong_nxt, e.g. lvl4_bugtong12.
 */
using UnityEngine;

public class bgt4_3_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt4_3.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_3.level+"_bugtong"+bgt4_3.bugtong_nxt);
	}
}
