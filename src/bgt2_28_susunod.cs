/*
 * Next button: loads the scene for bgt2_28.bugtong_nxt. It first sets audio_wrong back to true,
 * since static fields survive the scene change.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_28_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_28.audio_wrong=true;
		
		Application.LoadLevel("lvl"+bgt2_28.level+"_bugtong"+bgt2_28.bugtong_nxt);
	}
}
