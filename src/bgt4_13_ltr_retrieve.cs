/*
 * Attached to an answer slot. Pressing a filled slot shows its letter tile again and empties the
 * slot.
 */
using UnityEngine;

public class bgt4_13_ltr_retrieve : MonoBehaviour {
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
		// The slot's first letter is used as a GameObject name, so a choice tile named with that
		// letter must exist.
		obj_mat = (gameObject.renderer.material.name).Substring(0,1);
		
		if(!(gameObject.renderer.material.name).StartsWith("empty_box")) 
		{
			// The letter a has two tiles, a and a1. If a is already visible, a1 is restored
			// instead.
			if ((obj_mat) == "a")
			{
				if (GameObject.Find(obj_mat).renderer.enabled) {
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					
					gameObject.renderer.material = emptybox;
				}
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					
					gameObject.renderer.material = emptybox;
				}
			}
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				
				gameObject.renderer.material = emptybox;
			}
			
			
			// Lets the wrong-fill check in bgt4_13 run again on the next full fill.
			bgt4_13.audio_wrong = true;
			
		}
		
	}
}
