/*
 * Tapping a filled slot returns its letter. The tile whose object name is the slot material's
 * first character is shown again, the slot reverts to emptybox, and audio_wrong is reset so the
 * answer checks can fire again.
 */
using UnityEngine;

public class bgt2_16_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(gameObject.renderer.material.name.Substring(0,9)!="empty_box"){
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt2_16.audio_wrong = true;
		}
	}
}
