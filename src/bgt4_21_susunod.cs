/*
 * Next button: re-arms audio_wrong and loads the scene of the riddle that bgt4_21.rand picked,
 * such as "lvl4_bugtong9".
 */
using UnityEngine;

public class bgt4_21_susunod : MonoBehaviour {
	
		public Texture clicked, unclicked;
	
		float bugtong_id;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		
		bgt4_21.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt4_21.level + "_bugtong" + bgt4_21.bugtong_nxt);
	}

}
