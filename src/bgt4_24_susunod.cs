/*
 * A next button shown after solving. It re-arms audio_wrong and loads the riddle chosen by
 * bgt4_24's rand; for example, bugtong_nxt 12 loads "lvl4_bugtong12".
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_24_susunod : MonoBehaviour {
	
	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown() {
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp() {
		gameObject.renderer.material.mainTexture = unclicked;
		bgt4_24.audio_wrong = true;
		Application.LoadLevel("lvl" + bgt4_24.level + "_bugtong" + bgt4_24.bugtong_nxt);
	}
}
