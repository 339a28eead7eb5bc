/*
 * Clicking a filled answer slot sends its letter back to the choice tiles and resets the slot to
 * the emptybox material. The first character of the slot's material name is taken as the name of
 * the choice object to show again.
 */
using UnityEngine;

public class bgt25_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	private string obj_mat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	
	void OnMouseDown(){
		obj_mat=gameObject.renderer.material.name.Substring(0,1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			if (obj_mat=="a"){
				// There can be two "a" choice tiles: if "a" is already visible, its copy named
				// "a1" is the one restored.
				if(GameObject.Find(obj_mat).renderer.enabled){
					GameObject.Find(obj_mat+"1").renderer.enabled=true;
					GameObject.Find(obj_mat+"1").collider.enabled=true;
					gameObject.renderer.material=emptybox;
				}
				else{
					GameObject.Find(obj_mat).renderer.enabled=true;
					GameObject.Find(obj_mat).collider.enabled=true;
					gameObject.renderer.material=emptybox;
				}
			}
			else{
				GameObject.Find(obj_mat).renderer.enabled=true;
				GameObject.Find(obj_mat).collider.enabled=true;
				gameObject.renderer.material=emptybox;
			}
			
			// After any removal this sets bgt25's static audio_wrong flag back to true.
			bgt25.audio_wrong=true;
		}
		
	}
}
