using UnityEngine;

/// <summary>
/// Next button shown after solving; loads the riddle chosen by rand in bgt3_22.
/// </summary>
public class bgt3_22_susunod : MonoBehaviour {
	public Texture clicked;
	
	public Texture unclicked;
	
	/// <summary>
	/// Never used.
	/// </summary>
	float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		bgt3_22.audio_wrong = true;
		
		Application.LoadLevel("lvl" + bgt3_22.level + "_bugtong" + bgt3_22.bugtong_nxt);
	}
}
