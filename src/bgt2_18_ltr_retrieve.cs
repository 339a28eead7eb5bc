/*
 * Clicking a filled answer box returns its letter to the choices. The first letter of the box's
 * material names the choice object to show again, and the box then takes the empty material. Empty
 * boxes ignore clicks.
 */
using UnityEngine;

public class bgt2_18_ltr_retrieve : MonoBehaviour {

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
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			
			// Letters l, i and g each have a second choice object whose name ends in 1. If the
			// plain object is already visible, the letter in this box must be the duplicate; for
			// example, a box holding i while i is visible re-enables i1.
			if(obj_mat == "l"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;	
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;	
				} 
				else{
					GameObject.Find(obj_mat).renderer.enabled = true;	
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;	
				}
			}
			else if(obj_mat == "i"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;	
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;	
				} 
				else{
					GameObject.Find(obj_mat).renderer.enabled = true;	
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;	
				}
			}
			else if(obj_mat == "g"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;	
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;	
				} 
				else{
					GameObject.Find(obj_mat).renderer.enabled = true;	
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;	
				}
			}
			else{
				// Other letters have a single choice object named by the letter alone.
				GameObject.Find(obj_mat).renderer.enabled = true;	
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;	
			}
			// Lets bgt2_18 play its correct sound again and re-arms its wrong-answer check for
			// when the boxes fill.
			bgt2_18.audio_wrong = true;
		}
	}
}
