/*
 * Next button for bgt4_26. On release it sets the static audio_wrong back to true, since it would
 * otherwise carry false into the next scene, then loads the scene for bugtong_nxt, for example
 * lvl4_bugtong30.
 */
using UnityEngine;

public class bgt4_26_susunod : MonoBehaviour {
	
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
		bgt4_26.audio_wrong = true;
		
		
		Application.LoadLevel("lvl"+ bgt4_26.level + "_bugtong" + bgt4_26.bugtong_nxt);
	}
}
