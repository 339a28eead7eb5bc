/*
 * Tapping a filled answer slot sends its letter back to the choice tiles and empties the slot.
 */
using UnityEngine;

public class bgt3_6_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {


			
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// The first character of the slot's material name is used as the name of the choice tile
		// to look up.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if (!gameObject.renderer.material.name.StartsWith ("empty_box")) {
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			// Reopening audio_wrong lets the next full answer play its result sound again.
			bgt3_6.audio_wrong = true;
		}
	}
}
