/*
 * Next button: a release re-arms bgt16's answer sounds and loads the scene of the riddle stored in
 * bugtong_nxt when this one was solved.
 */
using UnityEngine;

public class bgt16_susunod : MonoBehaviour
{	
	public Texture clicked;
	public Texture unclicked;
	
	float bugtong_id;
	
	void OnMouseDown()
	{
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		this.gameObject.renderer.material.mainTexture = unclicked;
		bgt16.audio_wrong = true;			
		Application.LoadLevel ("lvl" + bgt16.level + "_bugtong" + bgt16.bugtong_nxt);
	}
}
