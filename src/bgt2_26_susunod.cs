/*
 * Next button: on release it sets bgt2_26.audio_wrong back to true and loads the riddle picked
 * earlier by bgt2_26.rand.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_26_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;

	void OnMouseDown () {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt2_26.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt2_26.level+"_bugtong"+bgt2_26.bugtong_nxt);
	}
}
