/*
 * The next button re-arms the correct-sound flag and loads the scene of the riddle rand picked.
 */
using UnityEngine;

public class bgt2_27_susunod : MonoBehaviour {
	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_27.audio_wrong = true;
		Application.LoadLevel ("lvl" + bgt2_27.level + "_bugtong" + bgt2_27.bugtong_nxt);
	}
}
