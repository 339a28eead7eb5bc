using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt23_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		bgt23.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt23.level+"_bugtong"+bgt23.bugtong_nxt);
		
	}
	
}
