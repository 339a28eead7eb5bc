/*
 * Next button: sets bgt3_16's sound flag back to true and loads the scene of the puzzle that rand
 * stored in bgt3_16.bugtong_nxt.
 */
using UnityEngine;

public class bgt3_16_susunod : MonoBehaviour {
	
	float bugtong_id;
	public Texture clicked;
	public Texture unclicked;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt3_16.audio_wrong = true;
		Application.LoadLevel("lvl"+ bgt3_16.level +"_bugtong"+bgt3_16.bugtong_nxt);
	}
}
