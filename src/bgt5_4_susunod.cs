using UnityEngine;

public class bgt5_4_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}	
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		
		// Re-arms the sound flag, which is static and would otherwise stay off on the next scene.
		bgt5_4.audio_wrong = true;
		
		// bugtong_nxt is chosen when the answer is found, so this button works only after a
		// correct answer.
		Application.LoadLevel("lvl"+bgt5_4.level+"_bugtong"+bgt5_4.bugtong_nxt);
	}

}
