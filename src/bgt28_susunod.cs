/*
 * Press shows the clicked texture; release restores it, sets bgt28.audio_wrong and loads the scene
 * for bugtong_nxt.
 */
using UnityEngine;

public class bgt28_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		renderer.material.mainTexture = unclicked;
		bgt28.audio_wrong = true;
		
		Application.LoadLevel("lvl"+bgt28.level+"_bugtong"+bgt28.bugtong_nxt);
	}
}
