/*
 * Next-riddle button: it re-arms audio_wrong and loads the scene for bugtong_nxt, the id rand
 * chose after the correct answer.
 */
using UnityEngine;


public class bgt5_11_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_11.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_11.level+"_bugtong"+bgt5_11.bugtong_nxt);

	}
}
