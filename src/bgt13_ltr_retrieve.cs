/*
 * Letter slot: tapping a filled slot shows again the choice object named by the slot's first
 * material character, empties the slot and re-arms the wrong-answer check.
 */
using UnityEngine;

public class bgt13_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	private string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			(GameObject.Find(obj_mat)).renderer.enabled = true;
			(GameObject.Find(obj_mat)).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt13.audio_wrong=true;
		}
	}
}
