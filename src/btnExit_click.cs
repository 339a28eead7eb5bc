/*
 * Swaps the button texture on press and release, and on release sets profile_check.btnExit.
 */
using UnityEngine;

public class btnExit_click : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture=unclicked;
		
		profile_check.btnExit = true;
	}

}
