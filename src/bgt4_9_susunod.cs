/*
 * Next button. It re-arms bgt4_9's wrong-answer audio flag and loads the scene for the id in
 * bgt4_9.bugtong_nxt.
 */
using UnityEngine;

public class bgt4_9_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;

		bgt4_9.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_9.level+"_bugtong"+bgt4_9.bugtong_nxt+"");
	}
}
