/*
 * Next button: loads the riddle scene chosen by sunod and resets audio_wrong so that riddle's
 * correct sound can play.
 */
using UnityEngine;
 
public class bgt5_27_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked; 					// pag pinindot at hindi pinindot
	private float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
    }
    void OnMouseUp(){ 
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_27.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_27.level+"_bugtong"+bgt5_27.bugtong_nxt);
    }
}
