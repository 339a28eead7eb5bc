using UnityEngine;

public class bgt5_7_susunod : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	float bugtong_id;
	
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
    }
	
    void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		bgt5_7.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt5_7.level+"_bugtong"+bgt5_7.bugtong_nxt);
    }
}
