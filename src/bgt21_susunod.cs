/*
 * Next button. It resets the sound gate and loads the scene for the riddle rand chose earlier;
 * level 1 with bugtong_nxt 14 loads "lvl1_bugtong14".
 */
using UnityEngine;

public class bgt21_susunod : MonoBehaviour {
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
		
		bgt21.audio_wrong = true;	
			
		Application.LoadLevel("lvl"+bgt21.level+"_bugtong"+bgt21.bugtong_nxt);
	}
}
