/*
 * Next button: re-arms the answer sounds and loads the scene for bgt4_5.bugtong_nxt.
 */
using UnityEngine;

public class bgt4_5_susunod : MonoBehaviour {

	public Texture clicked, unclicked;
	float bugtong_id;
	//button onClicklistener (Next Bugtong)
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		bgt4_5.audio_wrong = true;
		// With bugtong_nxt 12 this loads "lvl4_bugtong12".
		Application.LoadLevel("lvl" + bgt4_5.level + "_bugtong" + bgt4_5.bugtong_nxt);
	}
}
