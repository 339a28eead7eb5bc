/*
 * Attached to a slot: pressing a filled slot returns its letter to the choice object named after
 * that letter and empties the slot. OnMouseDown needs an enabled collider, so hint-locked slots
 * cannot be pressed.
 */
using UnityEngine;

public class bgt3_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		if (this.gameObject.renderer.material.name.Substring(0,9) != "empty_box") {
			// Letter a may have three choices, a, a1 and a2; the first hidden one in that order is
			// shown again.
			if (obj_mat == "a"){
				if (GameObject.Find(obj_mat).renderer.enabled == true){
					if (GameObject.Find(obj_mat + "1").renderer.enabled == true){
						GameObject.Find(obj_mat + "2").renderer.enabled = true;
						GameObject.Find(obj_mat + "2").collider.enabled = true;
						this.gameObject.renderer.material = emptybox;
					}
					else{
						GameObject.Find(obj_mat + "1").renderer.enabled = true;
						GameObject.Find(obj_mat + "1").collider.enabled = true;
						this.gameObject.renderer.material = emptybox;
					}
				}
				else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
			else{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			// Switches bgt3's wrong-answer check back on for the next full board.
			bgt3.audio_wrong = true;
		}
	}
}
