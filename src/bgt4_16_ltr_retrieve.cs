/*
 * Answer slot: clicking a filled slot empties it, shows again the choice object named by the
 * slot's letter, and re-arms the result sounds in bgt4_16.
 */
using UnityEngine;

public class bgt4_16_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		if(gameObject.renderer.material.name.Substring(0,9) != "empty_box") {
			// Letters a and n have a second choice object with a "1" suffix; if the plain one is
			// already visible, the suffixed one is restored instead.
			if(obj_mat == "a") {
				if(GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else if(obj_mat == "n") {
				if(GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Lets bgt4_16 play a sound again for the next full guess.
			bgt4_16.audio_wrong = true;
		}
	}
}
