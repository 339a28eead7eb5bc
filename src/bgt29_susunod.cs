/*
 * On release, bgt29's correct and wrong sounds are re-armed and a scene is loaded; level 1 and
 * bugtong_nxt 12 give "lvl1_bugtong12".
 */
using UnityEngine;

public class bgt29_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		renderer.material.mainTexture = unclicked;
		bgt29.audio_wrong = true;
		
		Application.LoadLevel("lvl"+bgt29.level+"_bugtong"+bgt29.bugtong_nxt);
	}
}
