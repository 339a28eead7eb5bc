/*
 * Implements the next button: on release it re-arms bgt3_19.audio_wrong and loads the scene for
 * bugtong_nxt, for example "lvl3_bugtong12" when sunod chose 12.
 */
using UnityEngine;

public class bgt3_19_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt3_19.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_19.level +"_bugtong"+bgt3_19.bugtong_nxt);
	}
}
