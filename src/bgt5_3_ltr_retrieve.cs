/*
 * Clicking a filled slot gives its letter back: the choice tile named after the slot's first
 * material character is shown and enabled again, the slot returns to the empty material, and
 * audio_wrong is set so the next full answer is judged again.
 */
using UnityEngine;

public class bgt5_3_ltr_retrieve : MonoBehaviour {
	private string obj_mat;
	public Material emptybox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown () {
		obj_mat = gameObject.renderer.material.name.Substring (0, 1);
		if (!gameObject.renderer.material.name.StartsWith ("empty_box")) {
			// For "a" and "s" two tiles exist, such as "a" and "a1"; if the plain tile is already
			// visible, the one with the "1" suffix is restored instead.
			if (obj_mat=="a") {
				if(GameObject.Find (obj_mat).renderer.enabled) {
					GameObject.Find (obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				} else {
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}			
			}	
			else if (obj_mat=="s") {
				if(GameObject.Find (obj_mat).renderer.enabled) {
					GameObject.Find (obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				} else {
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}			
			}
			else {
				GameObject.Find (obj_mat).renderer.enabled = true;
				GameObject.Find (obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}	
			bgt5_3.audio_wrong=true;
		}
	}
}
