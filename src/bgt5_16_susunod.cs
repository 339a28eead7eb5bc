/*
 * Next button: re-arms audio_wrong and loads the scene for bgt5_16.bugtong_nxt, which was chosen
 * when the riddle was solved.
 */
using UnityEngine;

public class bgt5_16_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;

	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;

		bgt5_16.audio_wrong = true;
		Application.LoadLevel ("lvl"+bgt5_16.level+"_bugtong" + bgt5_16.bugtong_nxt);	
	}
}
