/*
 * Next button: resets the result-sound flag and loads the scene of the riddle already chosen by
 * rand when this one was solved.
 */
using UnityEngine;

public class bgt3_27_susunod : MonoBehaviour {

	private float bugtong_id;
	public Texture clicked;
	public Texture unclicked;

	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		bgt3_27.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt3_27.level+"_bugtong" + bgt3_27.bugtong_nxt);
	}
}
