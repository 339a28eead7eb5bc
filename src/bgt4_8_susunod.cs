/*
 * Loads the scene for bugtong_nxt, which rand chose when the answer was found, and re-arms
 * audio_wrong for it.
 */
using UnityEngine;

public class bgt4_8_susunod : MonoBehaviour {
 	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt4_8.audio_wrong = true;
		
		Application.LoadLevel("lvl"+bgt4_8.level+"_bugtong"+bgt4_8.bugtong_nxt);
	}
}
