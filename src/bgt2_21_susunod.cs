/*
 * Next button: sets bgt2_21.audio_wrong again and loads the scene of the puzzle rand picked after
 * the correct answer.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_21_susunod : MonoBehaviour {
	public Texture clicked, unclicked;
	private float bugtong_id;
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_21.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_21.level+"_bugtong" + bgt2_21.bugtong_nxt + "");
	}
}
