/*
 * Next button: sets audio_wrong back to true and loads the scene for bugtong_nxt, the riddle
 * chosen when this one was solved.
 */
using UnityEngine;

public class bgt4_27_susunod : MonoBehaviour {
	
	public Texture clicked,unclicked;
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		bgt4_27.audio_wrong=true;
		Application.LoadLevel("lvl"+bgt4_27.level+"_bugtong"+bgt4_27.bugtong_nxt);
	}
}
