/*
 * Next button shown after a solve: it loads the scene that rand chose in bgt2_29, setting the
 * static audio_wrong flag back to true first.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_29_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_29.audio_wrong=true;
		
		Application.LoadLevel("lvl"+bgt2_29.level+"_bugtong"+bgt2_29.bugtong_nxt);
	}
}
