/*
 * Next-riddle button: it re-arms bgt5_12.audio_wrong and loads the scene of bugtong_nxt, the
 * riddle rand picked after the correct answer.
 */
using UnityEngine;


public class bgt5_12_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_12.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_12.level+"_bugtong"+bgt5_12.bugtong_nxt);
		
	}
}
