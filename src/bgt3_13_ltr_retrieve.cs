/*
 * Clicking a filled box returns its letter: the object named by the first character of the box's
 * material is shown again, the box is emptied and audio_wrong is re-armed for bgt3_13.
 */
using UnityEngine;
public class bgt3_13_ltr_retrieve : MonoBehaviour {
	string obj_mat;
	public Material emptybox;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown(){
		obj_mat = this.gameObject.renderer.material.name.Substring(0, 1);
		if(!this.gameObject.renderer.material.name.StartsWith("empty_box")){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			this.gameObject.renderer.material = emptybox;
               bgt3_13.audio_wrong = true;
		}
	}
}
