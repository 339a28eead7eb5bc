/*
 * Sits on each answer slot. Clicking a filled slot restores the matching choice tile, empties the
 * slot and allows the result sound to play again.
 */
using UnityEngine;

public class bgt5_26_ltr_retrieve : MonoBehaviour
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
		// The first character of the material name is the letter, which is also the choice tile's
		// object name.
		obj_mat = renderer.material.name.Substring(0, 1);
		
		if(!renderer.material.name.StartsWith("empty_box"))
		{
			// Two tiles carry the letter a, named "a" and "a1". If "a" is already visible, the
			// letter in this slot came from "a1", so that tile is restored instead.
			if(obj_mat == "a")
			{
				if(GameObject.Find(obj_mat).renderer.enabled)
				{
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					
					renderer.material = emptybox;
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					
					renderer.material = emptybox;
				}
			}
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				
				renderer.material = emptybox;
			}
			
			
			// Lets the correct or wrong clip play again after the board changes.
			bgt5_26.audio_wrong = true;
		}
	}
}
