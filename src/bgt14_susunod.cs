/*
 * Next button: resets audio_wrong, then loads the scene for bgt14.bugtong_nxt, which was chosen
 * when the puzzle was solved, e.g. "lvl4_bugtong9".
 */
using UnityEngine;

public class bgt14_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	private void OnMouseDown() {	gameObject.renderer.material.mainTexture = clicked;	}
	private void OnMouseUp()   {	gameObject.renderer.material.mainTexture = unclicked;	

		bgt14.audio_wrong = true;

		Application.LoadLevel("lvl" + bgt14.level + "_bugtong" + bgt14.bugtong_nxt.ToString());
	}

}
