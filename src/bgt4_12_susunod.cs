using UnityEngine;

using Mono.Data.Sqlite; 

public class bgt4_12_susunod : MonoBehaviour {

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

		// The flag is static, so setting it here carries it into the next riddle's scene.
		bgt4_12.audio_wrong = true;

		// bgt4_12.rand chose bugtong_nxt when this riddle was solved.
		Application.LoadLevel("lvl" + bgt4_12.level + "_bugtong" + bgt4_12.bugtong_nxt);

	}
}
