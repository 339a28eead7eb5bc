/*
 * Next button: on release it sets bgt5_14.audio_wrong back to true and loads the scene for
 * bgt5_14.bugtong_nxt in the current level.
 */
using UnityEngine;

public class bgt5_14_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown ()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp ()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_14.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_14.level+"_bugtong"+bgt5_14.bugtong_nxt+"");
	}
}
