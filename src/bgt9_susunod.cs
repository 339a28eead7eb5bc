/*
 * On release, sets bgt9.audio_wrong to true and loads the scene of the riddle stored in
 * bgt9.bugtong_nxt.
 */
using UnityEngine;

public class bgt9_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		bgt9.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt9.level+"_bugtong"+bgt9.bugtong_nxt);
	}
}
