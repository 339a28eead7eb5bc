/*
 * Next button: on release it sets bgt2_13.audio_wrong back to true, since that static survives the
 * scene change, and loads the scene for the bgt2_13.bugtong_nxt picked by rand.
 */
using UnityEngine;

public class bgt2_13_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture=clicked;
		
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture=unclicked;
		
		bgt2_13.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_13.level+"_bugtong" + bgt2_13.bugtong_nxt);
	}
}
