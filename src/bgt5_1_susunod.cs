/*
 * Next button. It re-arms bgt5_1's wrong-answer flag and loads the riddle that was reserved in
 * bgt5_1.bugtong_nxt.
 */
using UnityEngine;

public class bgt5_1_susunod : MonoBehaviour {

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
		
		bgt5_1.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_1.level+"_bugtong"+bgt5_1.bugtong_nxt+"");
	}
}
