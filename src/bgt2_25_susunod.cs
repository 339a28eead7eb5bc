/*
 * Next button: on release it sets bgt2_25.audio_wrong back to true and loads the scene lvl, level,
 * _bugtong, bugtong_nxt.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_25_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_25.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_25.level+"_bugtong"+bgt2_25.bugtong_nxt);
	}
}
