/*
 * On release, sets audio_wrong again and loads the scene of the puzzle that bgt5_3 already chose
 * and registered in bugtong_nxt.
 */
using UnityEngine;

public class bgt5_3_susunod : MonoBehaviour {
	public Texture clicked,unclicked;
	private float bugtong_id;
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture =clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture =unclicked;
		bgt5_3.audio_wrong = true;
		Application.LoadLevel ("lvl" + bgt5_3.level+"_bugtong"+bgt5_3.bugtong_nxt);
	}
}
