/*
 * Re-arms bgt5's sound checks, then loads the scene of the riddle that bgt5.rand chose, for
 * example "lvl1_bugtong7".
 */
using UnityEngine;

public class bgt5_susunod : MonoBehaviour
{
	float bugtong_id;
	
	public Texture clicked, unclicked;

	void OnMouseDown() {			 	
		gameObject.renderer.material.mainTexture = clicked;		
	}
		
	void OnMouseUp() {						
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt5.level + "_bugtong" + bgt5.bugtong_nxt);
	}
}
