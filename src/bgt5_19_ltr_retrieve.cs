/*
 * Handles a click on a filled answer slot. It puts the slot's letter back among the choice tiles,
 * clears the slot to the empty material, and sets audio_wrong to true again. The choice tile to
 * restore is found by a GameObject named with the letter.
 */
using UnityEngine;

public class bgt5_19_ltr_retrieve : MonoBehaviour
{
	public Material emptybox;
	
	private string obj_mat;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnMouseDown()
	{	
		// The first character of the material name is the letter, which is also the name of its
		// choice tile.
		obj_mat = this.gameObject.renderer.material.name.Substring(0,1);

		if (!this.gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// "a" and "i" each have two tiles, named "a" and "a1" (or "i" and "i1"). If the plain
			// tile is already visible, the one with suffix 1 is restored instead.
			if (obj_mat == "a")
			{
				if (GameObject.Find(obj_mat).renderer.enabled)
				{
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
				
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
				
			else if (obj_mat == "i")
			{
				if (GameObject.Find(obj_mat).renderer.enabled)
				{
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
				
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					this.gameObject.renderer.material = emptybox;
				}
			}
		
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				this.gameObject.renderer.material = emptybox;
			}
			
			// Re-arms the wrong-answer check and the one-time correct sound in the scene script.
			bgt5_19.audio_wrong = true;
		}
	}
}
