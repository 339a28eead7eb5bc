/*
 * Next button: on release it restores the unclicked texture, sets bgt2_15.audio_wrong again and
 * loads the scene for bgt2_15.bugtong_nxt, which sunod chose.
 */
using UnityEngine;

public class bgt2_15_susunod : MonoBehaviour {

	public  Texture clicked;
	public  Texture unclicked;
	private float bugtong_id;

	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
			bgt2_15.audio_wrong = true;
			
			Application.LoadLevel("lvl"+bgt2_15.level+"_bugtong"+bgt2_15.bugtong_nxt);
	}
}
