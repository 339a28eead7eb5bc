/*
 * Next button. A release re-arms bgt2.audio_wrong and loads the scene named from bgt2.level and
 * bgt2.bugtong_nxt.
 */
using UnityEngine;

public class bgt2_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown () 
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp ()
	{
		renderer.material.mainTexture = unclicked;
	
		bgt2.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2.level+"_bugtong"+bgt2.bugtong_nxt);
	}
}
