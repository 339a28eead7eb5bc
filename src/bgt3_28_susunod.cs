/*
 * On release, loads the next chosen puzzle's scene, e.g. level 3 and next id 12 give
 * "lvl3_bugtong12".
 */
using UnityEngine;

public class bgt3_28_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown(){ 
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		bgt3_28.audio_wrong = true;
		Application.LoadLevel ("lvl"+bgt3_28.level+"_bugtong"+bgt3_28.bugtong_nxt);
	}
}
