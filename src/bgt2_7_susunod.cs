using UnityEngine;

/// <summary>
/// Next button shown after a correct answer. It loads the riddle that rand chose.
/// </summary>
public class bgt2_7_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void  OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		// Turns the answer check back on, since the static flag stays false after a correct
		// answer.
		bgt2_7.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_7.level+"_bugtong"+bgt2_7.bugtong_nxt);
	}
}
