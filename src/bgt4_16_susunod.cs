/*
 * Next button: re-arms bgt4_16's result sounds and loads the scene of the puzzle rand picked after
 * the solve.
 */
using UnityEngine;

public class bgt4_16_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	float bugtong_id;
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		bgt4_16.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_16.level+"_bugtong"+bgt4_16.bugtong_nxt);
	}
}
