/*
 * A next button: on release it sets bgt4_20.audio_wrong back to true and loads the scene of the
 * riddle stored earlier in bgt4_20.bugtong_nxt.
 */
using UnityEngine;

public class bgt4_20_susunod : MonoBehaviour 
{	
	public Texture clicked;
	public Texture unclicked;
	
	private float bugtong_id;
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		bgt4_20.audio_wrong = true;
		Application.LoadLevel("lvl"+bgt4_20.level+"_bugtong"+bgt4_20.bugtong_nxt);
	}
}
