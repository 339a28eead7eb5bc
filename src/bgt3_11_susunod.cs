/*
 * On release, sets the shared audio_wrong flag and loads the scene named from the level and the
 * stored next riddle id.
 */
using UnityEngine;

public class bgt3_11_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		bgt3_11.audio_wrong = true;

		Application.LoadLevel("lvl"+bgt3_11.level+"_bugtong"+bgt3_11.bugtong_nxt);
	}
}
