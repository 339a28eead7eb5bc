/*
 * Clicking a filled slot returns its letter. The first character of the slot's material name is
 * the name of the tile object to show and re-enable, and the slot gets the emptybox material.
 * bgt2.audio_wrong is then set to true.
 */
using UnityEngine;

public class bgt2_ltr_retrieve : MonoBehaviour 
{
	
	public Material emptybox;
	string obj_mat;
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnMouseDown ()
	{
		obj_mat = renderer.material.name.Substring(0,1);
		
		if (!renderer.material.name.StartsWith("empty_box"))
		{
			// The letters 'u' and 'b' each have two tiles, such as 'u' and 'u1'. When the plain
			// tile is already visible, the '1' tile is the one restored.
			if (obj_mat == "u")
			{
				if (GameObject.Find(obj_mat).renderer.enabled == true)
				{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
					renderer.material = emptybox;
				}
				else
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;  
					renderer.material = emptybox;
				}
			}
			else if (obj_mat == "b")
			{
				if (GameObject.Find(obj_mat).renderer.enabled == true)
				{
					GameObject.Find(obj_mat+"1").renderer.enabled = true;
					GameObject.Find(obj_mat+"1").collider.enabled = true;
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
				// Every other letter has a single tile named by the letter itself.
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;  
				renderer.material = emptybox;
			}
			
			bgt2.audio_wrong = true;
		}
	}
}
