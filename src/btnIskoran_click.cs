/*
 * Swaps the button texture on press and release, and on release loads the iskoran scene.
 */
using UnityEngine;

public class btnIskoran_click : MonoBehaviour {
	
	public Texture clicked;
	public Texture unclicked;
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture=clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture=unclicked;
		
		Application.LoadLevel("iskoran");
	}
}
