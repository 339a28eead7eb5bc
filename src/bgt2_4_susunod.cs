/*
 * Next button for bgt2_4. On release it re-arms the sound flag and loads
 * lvl{level}_bugtong{bugtong_nxt}, the puzzle that bgt2_4's rand chose after the solve.
 */
using UnityEngine;

public class bgt2_4_susunod : MonoBehaviour {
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
		bgt2_4.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_4.level+"_bugtong"+bgt2_4.bugtong_nxt);
	}
}
