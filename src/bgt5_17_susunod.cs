/*
 * Next button: after a solve, loads the scene for bgt5_17.bugtong_nxt and re-arms the answer
 * sounds.
 */
using UnityEngine;

public class bgt5_17_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_17.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_17.level+"_bugtong"+bgt5_17.bugtong_nxt);
	}

}
