using UnityEngine;

public class bgt3_23_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown(){ 
		renderer.material.mainTexture = clicked;
	}
	
	/// <summary>
	/// Goes to the next riddle set by rand, which must already have run on a solve.
	/// </summary>
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		bgt3_23.audio_wrong = true;
		// bugtong_nxt is still 0 if no solve happened in this session.
		Application.LoadLevel ("lvl"+bgt3_23.level+"_bugtong"+bgt3_23.bugtong_nxt);
	}
}
