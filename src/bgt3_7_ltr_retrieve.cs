/*
 * Tapping a filled answer slot makes its letter's choice tile visible and tappable again and puts
 * the empty_box material back on the slot.
 */
using UnityEngine;

public class bgt3_7_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		// The first letter of the slot's material names the choice tile to restore.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if (!gameObject.renderer.material.name.StartsWith ("empty_box")) {
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			// This allows the next full answer to trigger its result sound.
			bgt3_7.audio_wrong = true;
		}
	}
}
