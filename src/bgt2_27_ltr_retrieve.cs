/*
 * A click on a filled answer tile shows again the choice object named after its letter and resets
 * the tile to the empty box.
 */
using UnityEngine;

public class bgt2_27_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;

	private string obj_mat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		if (!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			
			gameObject.renderer.material = emptybox;

			// Lets the correct sound play again once the word changes.
			bgt2_27.audio_wrong = true;
		}
	}
}
