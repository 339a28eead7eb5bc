/*
 * Next button: re-arms the sound flag and loads the scene of bgt5_9.bugtong_nxt, which holds
 * whatever riddle was last chosen on solving.
 */
using UnityEngine;

public class bgt5_9_susunod : MonoBehaviour {
	
	public Texture clicked,unclicked;

	float bugtong_id;
	
	void OnMouseDown () {
		
		gameObject.renderer.material.mainTexture = clicked;
		
	}
	
	private void OnMouseUp () {
		
		gameObject.renderer.material.mainTexture = unclicked;

		bgt5_9.audio_wrong = true;

		Application.LoadLevel("lvl"+bgt5_9.level+"_bugtong"+bgt5_9.bugtong_nxt);
		
	}
	
}
