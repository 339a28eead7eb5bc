/*
 * Next button for bgt2_30. On release it re-arms the sound flag and loads the scene
 * lvl{level}_bugtong{bugtong_nxt}, built from bgt2_30's static values.
 */
using UnityEngine;

public class bgt2_30_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_30.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_30.level+"_bugtong"+bgt2_30.bugtong_nxt);
	}
}
