/*
 * On release, restores the unpressed texture, resets the shared audio_wrong flag, and loads the
 * scene for the next bugtong chosen in bgt5_13.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_13_susunod : MonoBehaviour {
	
	//for button
	public Texture clicked;
	public Texture unclicked;
	
	//random id
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		//to reset play audio
		bgt5_13.audio_wrong = true;
		
		// With level 5 and bugtong_nxt 7 this loads "lvl5_bugtong7"; bugtong_nxt is picked by
		// bgt5_13.rand after a correct answer.
		Application.LoadLevel("lvl"+bgt5_13.level+"_bugtong"+bgt5_13.bugtong_nxt);
	}
}
