/*
 * Returns a placed letter to the choices when its slot is clicked, then resets the slot to the
 * empty box material.
 */
using UnityEngine;

public class bgt9_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		if (!gameObject.renderer.material.name.StartsWith("empty_box")) {
			// Letter a has two choice objects, a and a1: if a is still shown the letter goes back
			// to a1, otherwise to a.
			if (obj_mat == "a") {
				if (GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				} else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			} else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Sets bgt9.audio_wrong back to true after a letter leaves its slot.
			bgt9.audio_wrong = true;
		}
	}
}
