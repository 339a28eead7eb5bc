/*
 * The next button. It clears the sound guard and loads the scene for the id that rand stored in
 * bgt5_21.bugtong_nxt after a solve.
 */
using UnityEngine;

public class bgt5_21_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_21.audio_wrong = true;
		Application.LoadLevel("lvl"+ bgt5_21.level +"_bugtong"+ bgt5_21.bugtong_nxt);
	}
}
