using UnityEngine;

using Mono.Data.Sqlite; 

public class bgt4_1_susunod : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;

	private float bugtong_id;

	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;

		bgt4_1.audio_wrong = true;

		Application.LoadLevel("lvl" + bgt4_1.level + "_bugtong" + bgt4_1.bugtong_nxt);
	}
}
