/*
 * On release, sets bgt27.audio_wrong back to true and loads the scene of the puzzle that rand
 * stored in bgt27.bugtong_nxt.
 */
using UnityEngine;

public class bgt27_susunod : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt27.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt27.level+"_bugtong"+bgt27.bugtong_nxt);
	}

}
