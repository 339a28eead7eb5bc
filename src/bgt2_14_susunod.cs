/*
 * Next button: releasing it restores the unclicked texture, sets bgt2_14.audio_wrong again and
 * loads the level scene for bgt2_14.bugtong_nxt.
 */
using UnityEngine;

public class bgt2_14_susunod : MonoBehaviour {

	public  Texture clicked;
	public  Texture unclicked;
	private float bugtong_id;

	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
			bgt2_14.audio_wrong = true;
			
			Application.LoadLevel("lvl"+bgt2_14.level+"_bugtong"+bgt2_14.bugtong_nxt);
	}
}
