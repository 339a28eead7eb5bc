/*
 * Next button, used after a correct answer, that loads the riddle rand picked; for example, level
 * 5 and bugtong_nxt 3 load "lvl5_bugtong3".
 */
using UnityEngine;

public class bgt5_26_susunod : MonoBehaviour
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
		
		// Reset here because the static flag outlives the scene load.
		bgt5_26.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt5_26.level + "_bugtong" + bgt5_26.bugtong_nxt);
	}
	
}
