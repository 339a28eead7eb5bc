/*
 * Next button. A release re-arms bgt20.audio_wrong and loads the scene for bgt20.bugtong_nxt, for
 * example lvl1_bugtong7 for level 1 and next id 7.
 */
using UnityEngine;

public class bgt20_susunod : MonoBehaviour {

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
	
		bgt20.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt20.level+"_bugtong"+bgt20.bugtong_nxt);
	}
}
