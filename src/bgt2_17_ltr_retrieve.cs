/*
 * Clicking a filled answer box puts its letter back. The first letter of the box's material names
 * the choice object to show again, and the box takes the empty material.
 */
using UnityEngine;

public class bgt2_17_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;	
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;	
			bgt2_17.audio_wrong = true;
		}
	}
}
