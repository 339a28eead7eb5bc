using UnityEngine;

/// <summary>
/// The next-riddle button. It loads the riddle picked by bgt19.rand when the riddle was solved.
/// </summary>
public class bgt19_susunod : MonoBehaviour {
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
		
		// This resets the flag so the next scene can play the wrong-answer sound again.
		bgt19.audio_wrong = true;	
			
		Application.LoadLevel("lvl"+bgt19.level+"_bugtong"+bgt19.bugtong_nxt);
	}
}
