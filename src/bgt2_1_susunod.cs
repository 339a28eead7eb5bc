/*
 * On release, re-arms the wrong-answer sound and loads the scene of the next riddle already stored
 * in bgt2_1.bugtong_nxt.
 */
using UnityEngine;

public class bgt2_1_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		bgt2_1.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_1.level+"_bugtong"+bgt2_1.bugtong_nxt);
	}
}
