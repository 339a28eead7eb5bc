/*
 * Acts as the next button: it re-arms bgt10.audio_wrong and loads the scene of bgt10.bugtong_nxt,
 * e.g. lvl1_bugtong23 for level 1 and riddle 23.
 */
using UnityEngine;

public class bgt10_susunod : MonoBehaviour {
	public Texture clicked,unclicked;
	private float bugtong_id;
	private void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	private void OnMouseUp() {
		this.gameObject.renderer.material.mainTexture = unclicked;
		bgt10.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt10.level+"_bugtong"+bgt10.bugtong_nxt);
	}
}
