/*
 * A Next button: it resets audio_wrong and loads the scene of the riddle rand picked, such as
 * lvl4_bugtong9 for bugtong_nxt 9.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_13_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		
		bgt4_13.audio_wrong = true;
		Application.LoadLevel("lvl"+(bgt4_13.level)+"_bugtong"+(bgt4_13.bugtong_nxt));
	}
}
