/*
 * On release, re-arms the sound gate and loads the next riddle that rand stored in
 * bgt3_12.bugtong_nxt.
 */
using UnityEngine;

public class bgt3_12_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		bgt3_12.audio_wrong = true;

		Application.LoadLevel("lvl"+bgt3_12.level+"_bugtong"+bgt3_12.bugtong_nxt);
	}
}
