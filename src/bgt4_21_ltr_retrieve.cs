/*
 * Clicking a filled slot gives its letter back: the choice object named by the first character of
 * the slot's material is shown again, the slot is reset to emptybox, and audio_wrong is re-armed.
 */
using UnityEngine;
using System;

public class bgt4_21_ltr_retrieve : MonoBehaviour {
	
		public Material emptybox;
		string obj_mat;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown() {
		obj_mat = (gameObject.renderer.material.name).Substring(0,1);
		if (!(gameObject.renderer.material.name).StartsWith("empty_box")){
			GameObject.Find (obj_mat).renderer.enabled = true;
			GameObject.Find (obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt4_21.audio_wrong = true;
		}
	}
	
}
