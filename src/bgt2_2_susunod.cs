/*
 * Next button: it sets bgt2_2.audio_wrong back to true and loads the scene for bgt2_2.bugtong_nxt;
 * for example, "lvl2_bugtong7" for level 2 and next id 7.
 */
using UnityEngine;

public class bgt2_2_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	void OnMouseDown(){	
		renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){	
		renderer.material.mainTexture = unclicked;
		bgt2_2.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt2_2.level + "_bugtong" + bgt2_2.bugtong_nxt);
	}
}
