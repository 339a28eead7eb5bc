/*
 * Opens the next riddle that bgt3_3.rand chose after the correct answer, and re-arms the sound
 * flag first.
 */
using UnityEngine;

public class bgt3_3_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
		private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;	
		bgt3_3.audio_wrong=true;
			// For example, bugtong_nxt 12 loads lvl3_bugtong12.
			Application.LoadLevel("lvl"+bgt3_3.level+"_bugtong"+bgt3_3.bugtong_nxt+"");
	}
}
