/*
 * Next button: re-arms the wrong-answer sound and loads the riddle chosen by sunod; for example,
 * level 3 with next 12 loads "lvl3_bugtong12".
 */
using UnityEngine;

public class bgt3_20_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked;
	private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt3_20.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt3_20.level + "_bugtong" + bgt3_20.bugtong_nxt);
	}
}
