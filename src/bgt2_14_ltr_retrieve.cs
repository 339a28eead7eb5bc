/*
 * Clicking a filled answer box gives its letter back. The first character of the box's material
 * name is the name of the choice object to show and make clickable again. The box then gets
 * emptybox, and audio_wrong is set again.
 */
using UnityEngine;

public class bgt2_14_ltr_retrieve : MonoBehaviour {

	public  Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnMouseDown(){
		
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);
		
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			this.gameObject.renderer.material = emptybox;
			
			bgt2_14.audio_wrong = true;
		}
	}
}
