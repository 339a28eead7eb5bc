/*
 * Next button: resets audio_wrong, then loads the scene for bgt15.bugtong_nxt, which was picked
 * when the puzzle was solved, e.g. "lvl1_bugtong8".
 */
using UnityEngine;

public class bgt15_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	private void OnMouseDown() {	gameObject.renderer.material.mainTexture = clicked;	}
	private void OnMouseUp()   {	gameObject.renderer.material.mainTexture = unclicked;	

		bgt15.audio_wrong = true;

		Application.LoadLevel("lvl" + bgt15.level + "_bugtong" + bgt15.bugtong_nxt.ToString());
	}

}
