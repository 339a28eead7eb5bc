/*
 * Clicking a filled slot sends its letter back. The first character of the material name names the
 * choice object to show again, and the slot becomes emptybox. Empty slots ignore clicks.
 */
using UnityEngine;

public class bgt2_23_ltr_retrieve : MonoBehaviour {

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
			
			// Letter i has two choice objects, i and i1. If i is visible, i1 is restored;
			// otherwise i is.
			if(obj_mat == "i"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
			        GameObject.Find(obj_mat+"1").collider.enabled = true;
			        gameObject.renderer.material = emptybox;
				} else {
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
			// Lets the next full wrong answer play its sound.
			bgt2_23.audio_wrong = true;
		}
	 }
}
