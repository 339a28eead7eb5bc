/*
 * Returns a placed letter to the choices when its slot is clicked, then resets the slot to the
 * empty box material.
 */
using UnityEngine;

public class bgt2_1_ltr_retrieve : MonoBehaviour {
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
			// Letter i has two choice objects, i and i1: if i is still shown the letter goes back
			// to i1, otherwise to i.
			if (obj_mat == "i") {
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
			// Re-arms the wrong-answer sound in bgt2_1 for the next full arrangement.
			bgt2_1.audio_wrong = true;
		}
	}
}
