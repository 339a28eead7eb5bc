using UnityEngine;

/// <summary>
/// An answer box. Tapping a filled box clears it and shows the tile again, found by the letter in
/// the material name.
/// </summary>
public class bgt2_7_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	private string obj_mat;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);

		// An empty box has nothing to give back, so tapping it does nothing.
		if (!this.gameObject.renderer.material.name.StartsWith("empty_box")) {
			// The letters "g" and "n" each have two tiles, named with and without a "1" suffix. If
			// the plain tile is already showing, the letter must have come from the "1" tile.
			if(obj_mat == "g") {
				if(GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
				
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
			else if(obj_mat == "n") {
				if(GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
				
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
			else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			
			// Turns the wrong-answer check back on so that the next time every box is full, the
			// answer is judged again.
			bgt2_7.audio_wrong = true;
		}
	}
}
