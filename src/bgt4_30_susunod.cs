using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// Next button that loads the riddle chosen by bgt4_4-style sunod after a correct answer.
/// </summary>
public class bgt4_30_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;

    private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp () 
	{
		gameObject.renderer.material.mainTexture = unclicked;
		// Re-arms sounds so the next scene can play them.
		bgt4_30.audio_wrong = true;

		Application.LoadLevel("lvl" + bgt4_30.level + "_bugtong" + bgt4_30.bugtong_nxt);

	}	
}
