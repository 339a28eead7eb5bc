/*
 * Clicking a filled slot empties it and shows again the tile whose object name is the slot's first
 * letter. Setting audio_wrong re-arms the wrong-answer check.
 */
using UnityEngine;

public class bgt4_8_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	private string obj_mat;
	
	void Start () {
	
	}
	
	void Update () {
	}
	
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt4_8.audio_wrong = true;
		}
	}
}
