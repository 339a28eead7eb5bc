/*
 * Next button: re-arms the wrong-answer sound and loads the riddle picked by sunod; for example,
 * level 3 with next 4 gives "lvl3_bugtong4".
 */
using UnityEngine;

public class bgt3_2_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked;
	private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt3_2.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt3_2.level + "_bugtong" + bgt3_2.bugtong_nxt);
	}
}
