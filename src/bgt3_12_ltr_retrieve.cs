/*
 * Clicking a filled answer slot sends its letter back: the first character of the slot's material
 * name names the choice object shown again, and the slot is reset to emptybox.
 */
using UnityEngine;

public class bgt3_12_ltr_retrieve : MonoBehaviour {

	public Material emptybox;

	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			// Re-arms the sound gate so the next full answer is checked with sound again.
			bgt3_12.audio_wrong = true;
		}
	}
}
