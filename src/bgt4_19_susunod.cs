/*
 * Next button after a solve: re-arms the static audio_wrong flag, which survives the scene change,
 * and loads the scene of the riddle rand chose.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_19_susunod : MonoBehaviour
{
	public Texture clicked, unclicked;
	float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		bgt4_19.audio_wrong = true;
		Application.LoadLevel("lvl" +bgt4_19.level+ "_bugtong" +bgt4_19.bugtong_nxt);
	}
}
