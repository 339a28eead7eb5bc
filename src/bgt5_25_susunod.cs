/*
 * Next button, used after a correct answer, that loads the riddle rand picked; for example, level
 * 4 and bugtong_nxt 7 load "lvl4_bugtong7".
 */
using UnityEngine;

public class bgt5_25_susunod : MonoBehaviour
{
	public Texture clicked, unclicked;
	
	float bugtong_id;
		
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		// The static flag survives the load, so it is reset here for the next scene's sounds.
		bgt5_25.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt5_25.level + "_bugtong" + bgt5_25.bugtong_nxt);
	}
	
}
