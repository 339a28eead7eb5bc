/*
 * Next button. On release it sets the static bgt4_25.audio_wrong back to true, since the flag
 * keeps its value across scene loads, then loads the scene for bugtong_nxt, such as
 * lvl4_bugtong12.
 */
using UnityEngine;

public class bgt4_25_susunod : MonoBehaviour {
	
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
		bgt4_25.audio_wrong = true;
		
		
		Application.LoadLevel("lvl"+ bgt4_25.level + "_bugtong" + bgt4_25.bugtong_nxt);
	}
}
