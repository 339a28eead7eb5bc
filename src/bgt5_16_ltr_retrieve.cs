/*
 * Answer slot. Clicking a filled slot empties it and brings back the tile named by its letter.
 */
using UnityEngine;

public class bgt5_16_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;

	private string obj_mat;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		if (!gameObject.renderer.material.name.StartsWith("empty_box")) {
			// The tile is found by the first character of the slot's material name, so each tile
			// object must carry that letter as its name.
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;

			// Re-arms the wrong sound so the next full, incorrect guess is reported again.
			bgt5_16.audio_wrong = true;
		}
	}
}
