/*
 * Acts as a slot: pressing one that holds a letter shows the choice named after that letter again,
 * clears the slot and re-arms bgt10.audio_wrong so a later wrong attempt sounds.
 */
using UnityEngine;

public class bgt10_ltr_retrieve : MonoBehaviour {
	public Material emptybox; private string obj_mat;
	private void Start () {

	}
	private void Update () {
	
	}
	private void OnMouseDown() {
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		if (!this.gameObject.renderer.material.name.StartsWith("empty_box")) {
			if (obj_mat == "i") {
				// Two choices carry i, named i and i1; if i is already showing, i1 is the one
				// returned.
				if (GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				} else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			} else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			bgt10.audio_wrong = true;
		}
	}
}
