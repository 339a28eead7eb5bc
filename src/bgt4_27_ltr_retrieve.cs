/*
 * Clicking a filled slot re-shows the choice named by its material's first character, empties the
 * slot and sets audio_wrong so answers are checked again.
 */
using UnityEngine;

public class bgt4_27_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	string obj_mat;
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	
	void OnMouseDown(){
		obj_mat=gameObject.renderer.material.name.Substring(0,1);
			
		if(gameObject.renderer.material.name.Substring(0,9)!="empty_box"){
			GameObject.Find(obj_mat).renderer.enabled=true;	
			GameObject.Find(obj_mat).collider.enabled=true;
			this.gameObject.renderer.material=emptybox;
			bgt4_27.audio_wrong=true;
		}
	}
}
