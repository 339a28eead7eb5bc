/*
 * Next button: on release it sets bgt13.audio_wrong back to true and loads the scene for the id
 * that was registered when the answer matched.
 */
using UnityEngine;

public class bgt13_susunod : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	private float bugtong_id;
	
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		
		gameObject.renderer.material.mainTexture = unclicked;
		bgt13.audio_wrong=true;
		Application.LoadLevel("lvl"+bgt13.level+"_bugtong"+bgt13.bugtong_nxt);
	}
}
