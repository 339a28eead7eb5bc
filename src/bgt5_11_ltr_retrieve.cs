/*
 * Clicking a filled answer slot returns its letter to the choice area and empties the slot.
 */
using UnityEngine;

public class bgt5_11_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
			// The choice tile is found as the object named after the slot material's first letter,
			// so tiles must be named by their letter. Emptying the slot re-arms audio_wrong for
			// the next full row.
			obj_mat = (gameObject.renderer.material).name.Substring(0,1);
			if (!gameObject.renderer.material.name.StartsWith("empty_box")){
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				bgt5_11.audio_wrong = true;
				}
		}
}
