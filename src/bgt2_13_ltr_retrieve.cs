/*
 * Attached to an answer slot. Clicking a filled slot makes the choice object named after the
 * slot's first letter visible and clickable again, empties the slot, and sets bgt2_13.audio_wrong
 * so the next full answer again plays a sound.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_13_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	
	private string obj_mat;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnMouseDown(){
		
			
			obj_mat = gameObject.renderer.material.name.Substring(0,1);
			
			if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			
				// Two choices can carry a, named a and a1; if a is already visible the letter goes
				// back to a1, otherwise to a.
				if(obj_mat == "a"){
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
				bgt2_13.audio_wrong = true;
			}
	}
}
