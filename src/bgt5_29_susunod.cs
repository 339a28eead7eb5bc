/*
 * Next button for riddle 29. It re-arms bgt5_29.audio_wrong and loads the scene for
 * bgt5_29.bugtong_nxt, the riddle id chosen by rand and given a score row by sunod.
 */
using UnityEngine;

public class bgt5_29_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_29.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_29.level+"_bugtong"+bgt5_29.bugtong_nxt);
	}
}
