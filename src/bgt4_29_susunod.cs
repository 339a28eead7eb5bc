/*
 * Next button: re-arms the shared sound flag and loads the puzzle rand picked, e.g. lvl4_bugtong9.
 */
using UnityEngine;

public class bgt4_29_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		bgt4_29.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_29.level+"_bugtong"+bgt4_29.bugtong_nxt);
	}
}
