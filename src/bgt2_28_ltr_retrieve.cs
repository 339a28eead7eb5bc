/*
 * Sends a filled slot's letter back to the choices. The first character of the slot's material
 * names the choice object to re-show, the slot resets to emptybox, and audio_wrong is re-armed.
 */
using UnityEngine;

public class bgt2_28_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")){
		GameObject.Find(obj_mat).renderer.enabled=true;
		GameObject.Find(obj_mat).collider.enabled=true;
		gameObject.renderer.material = emptybox;
		bgt2_28.audio_wrong=true;
		}
	}
}
