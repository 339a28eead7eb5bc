/*
 * Clicking a filled answer slot returns its letter to the choices. The first character of the
 * slot's material name is the name of the choice object to show again, and the slot reverts to the
 * emptybox material. A slot whose material name starts with empty_box ignores the click.
 */
using UnityEngine;

public class bgt2_22_ltr_retrieve : MonoBehaviour {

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
			// Letter a has three choice objects, a, a1 and a2, and the first hidden one in that
			// order is restored. For example, with a and a1 both visible, a2 comes back.
			if(obj_mat == "a"){
				if(GameObject.Find(obj_mat).renderer.enabled == true){
					if(GameObject.Find(obj_mat+"1").renderer.enabled == true){
						GameObject.Find(obj_mat+"2").renderer.enabled = true;
					    GameObject.Find(obj_mat+"2").collider.enabled = true;
					    gameObject.renderer.material = emptybox;
						
					} else {
						GameObject.Find(obj_mat+"1").renderer.enabled = true;
					    GameObject.Find(obj_mat+"1").collider.enabled = true;
					    gameObject.renderer.material = emptybox;
					}
				} else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}

			} else if(obj_mat == "p"){
				// Letter p has two choice objects, p and p1, chosen the same way.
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
			// Set after any returned letter, so a later full wrong answer can sound again.
			bgt2_22.audio_wrong = true;
		}
	 }
}
