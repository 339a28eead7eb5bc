/*
 * Next button for riddle 28. It re-arms bgt5_28.audio_wrong and loads the scene of the riddle id
 * stored in bgt5_28.bugtong_nxt.
 */
using UnityEngine;

public class bgt5_28_susunod : MonoBehaviour {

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
		bgt5_28.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_28.level+"_bugtong"+bgt5_28.bugtong_nxt);
	}
}
