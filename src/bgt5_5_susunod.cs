using UnityEngine;

public class bgt5_5_susunod : MonoBehaviour {
	public Texture clicked, unclicked;
	private float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}

	/// <summary>
	/// Goes to the riddle picked by rand when the answer was right; audio_wrong is reset so that
	/// screen plays its sounds.
	/// </summary>
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		bgt5_5.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_5.level+"_bugtong"+bgt5_5.bugtong_nxt);
	}
}
