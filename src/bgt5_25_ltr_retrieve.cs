/*
 * Sits on each answer slot. Clicking a filled slot returns its letter tile to the choices and
 * empties the slot.
 */
using UnityEngine;

public class bgt5_25_ltr_retrieve : MonoBehaviour
{
	public Material emptybox;
	private string obj_mat;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnMouseDown()
	{
		obj_mat = renderer.material.name.Substring(0, 1);
		
		if(!renderer.material.name.StartsWith("empty_box"))
		{
			// The choice tile must be named by the single letter that the slot's material name
			// starts with.
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			
			renderer.material = emptybox;
			
			// Allows the correct or wrong clip to play again.
			bgt5_25.audio_wrong = true;
		}
	}
}
