/*
 * Clicking a filled slot shows again the choice object whose name is the slot's letter, empties
 * the slot, and sets bgt27.audio_wrong back to true.
 */
using UnityEngine;

public class bgt27_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	
	void Start () {
		
	}

	void Update () {
		
	}
	
	void OnMouseDown(){
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// Find needs a choice object named exactly by that single letter.
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			this.gameObject.renderer.material = emptybox;
			bgt27.audio_wrong = true;
		}
	}
}
