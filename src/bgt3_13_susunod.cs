/*
 * Next button: on release it re-arms audio_wrong and loads the scene for bugtong_nxt, which rand
 * chose when the puzzle was solved.
 */
using UnityEngine;

public class bgt3_13_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		bgt3_13.audio_wrong = true;
          Application.LoadLevel("lvl"+bgt3_13.level+"_bugtong"+bgt3_13.bugtong_nxt);
	}
}
