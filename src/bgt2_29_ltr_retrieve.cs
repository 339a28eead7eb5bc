/*
 * Returns a filled slot's letter: the first character of its material names the choice object to
 * re-enable. The slot gets emptybox, and empty slots are ignored.
 */
using UnityEngine;

public class bgt2_29_ltr_retrieve : MonoBehaviour {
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
		bgt2_29.audio_wrong=true;
		}
	}
}
