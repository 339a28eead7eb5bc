/*
 * Clicking a filled slot clears it and shows again the choice tile whose object name equals the
 * slot material's first letter.
 */
using UnityEngine;

public class bgt4_3_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnMouseDown(){
		obj_mat=gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			// Lets the wrong-answer sound play on the next full attempt.
			bgt4_3.audio_wrong = true;
		}
	}
}
