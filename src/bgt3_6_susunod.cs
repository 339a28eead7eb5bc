/*
 * Next button that loads the riddle chosen in bgt3_6.bugtong_nxt.
 */
using UnityEngine;

public class bgt3_6_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		// Resetting audio_wrong lets the result sound play in the next scene.
		bgt3_6.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_6.level+"_bugtong" + bgt3_6.bugtong_nxt);

	}

	
}
