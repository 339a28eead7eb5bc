using UnityEngine;

/// <summary>
/// Goes on to the next riddle that bgt11 picked after a solve.
/// </summary>
public class bgt11_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;

	float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;

		// Re-arms the result sound for the next scene.
		bgt11.audio_wrong = true;
		
		Application.LoadLevel("lvl"+bgt11.level+"_bugtong"+bgt11.bugtong_nxt);
		
	}
}
