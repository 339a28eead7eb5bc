/*
 * A letter slot that gives its letter back when pressed. The first character of its material name
 * is used as the name of the tile object to show and enable again, and the slot is reset to
 * emptybox.
 */
using UnityEngine;
using System;

public class bgt30_ltr_retrieve : MonoBehaviour {
	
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
		// Empty slots are ignored. For example, a material named A_tile re-enables the object
		// named A.
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
			
			GameObject.Find(obj_mat).renderer.enabled=true;
			GameObject.Find(obj_mat).collider.enabled=true;
			
			gameObject.renderer.material = emptybox;
			
			bgt30.audio_wrong = true;
		}
	}
}
