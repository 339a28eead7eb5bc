/*
 * Next button: on release it sets bgt3.audio_wrong back to true, since the static keeps its value
 * across scene loads, and loads the scene for bgt3.bugtong_nxt.
 */
using UnityEngine;

public class bgt3_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void OnMouseDown() {
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		bgt3.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3.level+"_bugtong"+bgt3.bugtong_nxt);
	}
}
