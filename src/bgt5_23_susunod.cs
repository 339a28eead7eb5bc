/*
 * Button that opens the riddle stored in bgt5_23.bugtong_nxt after riddle 23 is solved.
 */
using UnityEngine;

public class bgt5_23_susunod : MonoBehaviour {

	public Texture clicked, unclicked;
	float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp (){
		renderer.material.mainTexture = unclicked;

		// The flag is static and stays false after a correct answer, so it is reset before the
		// next scene loads.
		bgt5_23.audio_wrong = true; 
		Application.LoadLevel ("lvl"+bgt5_23.level+"_bugtong"+bgt5_23.bugtong_nxt); 
	}
}
