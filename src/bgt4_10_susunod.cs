/*
 * Next button that re-arms bgt4_10.audio_wrong, a static that survives scene loads, and opens the
 * puzzle stored in bgt4_10.bugtong_nxt.
 */
using UnityEngine;

public class bgt4_10_susunod : MonoBehaviour {
	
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
		bgt4_10.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_10.level+"_bugtong" + bgt4_10.bugtong_nxt);
		
	}
}
