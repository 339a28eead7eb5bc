/*
 * Next button: resets audio_wrong and loads the scene for bugtong_nxt, the id chosen when the
 * current puzzle was solved.
 */
using UnityEngine;

public class bgt2_16_susunod : MonoBehaviour {
	public Texture clicked, unclicked;
	float bugtong_id;
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_16.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_16.level+"_bugtong"+bgt2_16.bugtong_nxt);
	}
}
