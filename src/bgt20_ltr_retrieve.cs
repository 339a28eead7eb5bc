/*
 * Clicking a filled slot returns its letter. The slot's first material letter names the tile
 * object to show and re-enable, and the slot gets the emptybox material back.
 */
using UnityEngine;

public class bgt20_ltr_retrieve : MonoBehaviour 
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
			// The letter 'a' has two tiles, 'a' and 'a1'. If 'a' is already visible, 'a1' is the
			// one restored.
			if (obj_mat == "a")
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
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;  
				renderer.material = emptybox;
			}
			
			// Re-arms bgt20's wrong-answer check so the slots are tested again once they are full.
			bgt20.audio_wrong = true;
		}
	}
}
