/*
 * Attached to an answer box. Pressing a filled box shows and enables the choice whose object name
 * is the material's first character, restores the empty material and re-arms bgt2_24.audio_wrong.
 */
using UnityEngine;

public class bgt2_24_ltr_retrieve : MonoBehaviour {

	string obj_mat;
	public Material emptybox;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		obj_mat = gameObject.renderer.material.name.Substring (0, 1);
		
		if (!gameObject.renderer.material.name.StartsWith ("empty_box")) {
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt2_24.audio_wrong = true;
		}
	}
}
