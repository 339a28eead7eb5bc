/*
 * Gives a letter back from an answer slot when the slot is pressed. The first character of the
 * slot's material name is used as the name of the choice tile to show again. The slot then gets
 * the emptybox material, and bgt3_17.audio_wrong is set so the scene's sound can play again.
 */
using UnityEngine;

public class bgt3_17_ltr_retrieve : MonoBehaviour
{
	
	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseDown ()
	{
		// Because Find uses this single character, each choice tile's object name must equal the
		// first letter of its material name.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// Letters with spare tiles use numbered names: a has a, a1 and a2, and n has n and n1.
			// The first one in that order that is still hidden is shown again, and the last copy
			// is used when the earlier ones are already visible.
			if(obj_mat!="a")
			{
				if(obj_mat!="n")
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
				else
				{
					if(GameObject.Find(obj_mat).renderer.enabled==true)
					{
						GameObject.Find(obj_mat+"1").renderer.enabled = true;
						GameObject.Find(obj_mat+"1").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
					else
					{
						GameObject.Find(obj_mat).renderer.enabled = true;
						GameObject.Find(obj_mat).collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
				}
			}
			else
			{
				if(GameObject.Find(obj_mat).renderer.enabled==true)
				{
					if(GameObject.Find(obj_mat+"1").renderer.enabled==true)
					{
						GameObject.Find(obj_mat+"2").renderer.enabled = true;
						GameObject.Find(obj_mat+"2").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
					else
					{
						GameObject.Find(obj_mat+"1").renderer.enabled = true;
						GameObject.Find(obj_mat+"1").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}

			
				
			// Pressing a slot that already holds empty_box skips this whole block, so no tile is
			// shown and the flag stays as it was.
			bgt3_17.audio_wrong = true;
		}
	}
}
