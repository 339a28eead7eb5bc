/*
 * A next button. On release it sets bgt30.audio_wrong and loads the scene
 * lvl{level}_bugtong{bugtong_nxt}, using the values stored in bgt30.
 */
using UnityEngine;

public class bgt30_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt30.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt30.level+"_bugtong"+bgt30.bugtong_nxt.ToString());
	}
}
