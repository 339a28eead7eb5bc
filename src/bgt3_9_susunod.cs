using UnityEngine;

/// <summary>
/// Next button: loads the riddle that bgt3_9 picked when the answer was correct.
/// </summary>
public class bgt3_9_susunod : MonoBehaviour {
	public Texture clicked, unclicked;
    private float bugtong_id;

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		// Resets the static flag so the next scene plays its correct and wrong sounds.
		bgt3_9.audio_wrong = true;
		Application.LoadLevel ("lvl"+bgt3_9.level+"_bugtong"+bgt3_9.bugtong_nxt);
	}
}
