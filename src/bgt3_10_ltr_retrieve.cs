/*
 * Sits on an answer slot. Clicking a filled slot shows again the choice object named after the
 * first letter of the slot's material, then resets the slot to the empty box material.
 */
using UnityEngine;

public class bgt3_10_ltr_retrieve : MonoBehaviour {
	
	string obj_mat;
	public Material emptybox;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if (!gameObject.renderer.material.name.StartsWith("empty_box")){
			if (obj_mat == "a"){
				// The letter a has two choice objects, a and a1; when a is already visible, a1 is
				// the one restored.
				if(GameObject.Find(obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}else{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}else{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Sets audio_wrong back so the wrong-word check in bgt3_10 can fire again.
			bgt3_10.audio_wrong = true;
		}
	}
}
