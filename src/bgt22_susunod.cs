using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt22_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown(){
		this.gameObject.renderer.material.mainTexture = clicked;	
	}
	
	void OnMouseUp(){
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		bgt22.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt22.level+"_bugtong"+bgt22.bugtong_nxt);
		
	}
	
}
