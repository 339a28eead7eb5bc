/*
 * On release, loads the scene of the riddle picked earlier into bgt2_11.bugtong_nxt and first sets
 * audio_wrong again.
 */
using UnityEngine;

public class bgt2_11_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		// The static flag outlives the scene load, so the next riddle can play its correct sound
		// once.
		bgt2_11.audio_wrong = true;
		Application.LoadLevel ("lvl" + bgt2_11.level + "_bugtong" + bgt2_11.bugtong_nxt);	
	}
}
