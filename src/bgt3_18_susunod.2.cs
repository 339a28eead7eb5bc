/*
 * Implements the next button: on release it re-arms audio_wrong and loads the scene for
 * bgt3_18.bugtong_nxt, for example "lvl3_bugtong12" when sunod chose 12.
 */
using UnityEngine;

public class bgt3_18_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt3_18.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_18.level +"_bugtong"+bgt3_18.bugtong_nxt);
	}
}
