using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// Next button that loads the riddle picked by sunod after a correct answer.
/// </summary>
public class bgt4_4_susunod : MonoBehaviour {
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
		// Re-arms sounds for the next scene.
		bgt4_4.audio_wrong = true;

		Application.LoadLevel("lvl" + bgt4_4.level + "_bugtong" + bgt4_4.bugtong_nxt);

	}	
}
