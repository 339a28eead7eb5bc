/*
 * Next button that loads the riddle that bgt3_7.sunod stored in bgtNxt's place, bugtong_nxt.
 */
using UnityEngine;

public class bgt3_7_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		// This lets the result sound play on the next screen.
		bgt3_7.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_7.level+"_bugtong" + bgt3_7.bugtong_nxt);
		
	}
	
	
}
