/*
 * Clicking a filled answer slot gives its letter back. The first character of the slot's material
 * name is also the name of the choice object to show again, and the slot returns to the empty box
 * material.
 */
using UnityEngine;

public class bgt2_25_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown () {
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);	
		if( !gameObject.renderer.material.name.StartsWith("empty_box")){
			// The letter a has two choice objects, a and a1. If a is already showing, a1 is the
			// one brought back.
			if(obj_mat == "a"){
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
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			bgt2_25.audio_wrong = true;
			
		}		
	}
}
