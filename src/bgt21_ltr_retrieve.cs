/*
 * Slot that gives its letter back when pressed. The first character of the slot's material is also
 * the name of the choice button to show again, and the slot returns to the empty material. Letters
 * "b" and "i" each have two buttons, named "b"/"b1" and "i"/"i1". If the base button is already
 * visible, the "1" copy is restored instead.
 */
using UnityEngine;

public class bgt21_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	

	void Start()
	{
		
	}

	void Update()
	{


	}
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);
	
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			
			if(obj_mat == "b"){
 				// A visible "b" means the placed letter came from "b1", so that copy is the one
 				// shown again.
 				if(GameObject.Find (obj_mat).renderer.enabled == true){
					GameObject.Find (obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
				
			else if(obj_mat == "i"){
 				if(GameObject.Find (obj_mat).renderer.enabled == true){
					GameObject.Find (obj_mat+"1").renderer.enabled = true;
					GameObject.Find (obj_mat+"1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			
			else{
				GameObject.Find (obj_mat).renderer.enabled = true;
				GameObject.Find (obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
				// Lets the next full board play its sound again.
				bgt21.audio_wrong = true;
		}
	}
}
