using UnityEngine;

/// <summary>
/// Loads the next riddle that rand() chose after the solve.
/// </summary>
public class bgt12_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		// Re-arms the result sound for the next scene.
		bgt12.audio_wrong = true;
		
		Application.LoadLevel("lvl"+bgt12.level+"_bugtong"+bgt12.bugtong_nxt);
		
	}
}
