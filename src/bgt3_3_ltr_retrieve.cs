/*
 * Clearing a filled slot on click sends its letter back by re-enabling the choice tile named after
 * the letter's first character, then re-arms bgt3_3's answer sound.
 */
using UnityEngine;

public class bgt3_3_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		
		// The first character of the material name is also used as the name of the tile to
		// restore.
		obj_mat=gameObject.renderer.material.name.Substring(0,1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			// u and n have two tiles, named u and u1, and n and n1. If the plain tile is already
			// visible, the variant with 1 is shown instead.
			if(obj_mat == "u"){
				if(GameObject.Find (obj_mat).renderer.enabled){
					GameObject.Find (obj_mat+"1").renderer.enabled=true;
					GameObject.Find (obj_mat+"1").collider.enabled=true;
					gameObject.renderer.material=emptybox;	
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled=true;
					GameObject.Find (obj_mat).collider.enabled=true;
					gameObject.renderer.material=emptybox;	
				}
			}
			else if(obj_mat == "n"){
				if(GameObject.Find (obj_mat).renderer.enabled){
					GameObject.Find (obj_mat+"1").renderer.enabled=true;
					GameObject.Find (obj_mat+"1").collider.enabled=true;
					gameObject.renderer.material=emptybox;	
				}
				else{
					GameObject.Find (obj_mat).renderer.enabled=true;
					GameObject.Find (obj_mat).collider.enabled=true;
					gameObject.renderer.material=emptybox;
				}
			}
			else{
				GameObject.Find (obj_mat).renderer.enabled=true;
				GameObject.Find (obj_mat).collider.enabled=true;
				gameObject.renderer.material=emptybox;
			}
			
			// Lets Update play a sound again on the next full guess.
			bgt3_3.audio_wrong=true;
		}
	}
}
