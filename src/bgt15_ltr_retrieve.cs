/*
 * Placed on each answer slot. Pressing a filled slot re-shows the choice named after the slot's
 * first letter, clears the slot to emptybox, and sets audio_wrong so a later wrong answer is
 * announced.
 */
using UnityEngine;

public class bgt15_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;

	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	void OnMouseDown()
	{
		
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box")) 			
		{ 
			GameObject.Find(obj_mat).renderer.enabled 	= true;
			GameObject.Find(obj_mat).collider.enabled 	= true;
			gameObject.renderer.material 				= emptybox;

			bgt15.audio_wrong = true;
		}
	}
}
