/*
 * Next button: re-arms the puzzle's sound flag and loads the scene of the puzzle id that rand
 * stored in bgt4_18.bugtong_nxt.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_18_susunod : MonoBehaviour {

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
		
		bgt4_18.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_18.level+"_bugtong"+bgt4_18.bugtong_nxt+"");
	}
	
}
