/*
 * Attached to each answer box. Clicking a filled box turns the choice tile for its letter back on,
 * empties the box, and re-arms the wrong-answer check in bgt4_25.
 */
using UnityEngine;

public class bgt4_25_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	string obj_mat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Boxes filled by a hint have their collider turned off, so they get no mouse events and
	/// cannot be emptied here.
	/// </summary>
	void OnMouseDown()
	{
		// The first character is both the letter and the name of the tile to restore; a box
		// holding b re-enables the object named b.
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// Letter a has tiles named a, a1, a2 and a3, and the first hidden one in that order
			// comes back. If a, a1 and a2 are all visible, a3 is enabled.
			if(obj_mat == "a")
			{
				if(GameObject.Find(obj_mat).renderer.enabled)
				{
					if(GameObject.Find(obj_mat+"1").renderer.enabled)
					{
						if(GameObject.Find(obj_mat+"2").renderer.enabled)
						{
							GameObject.Find(obj_mat+"3").renderer.enabled = true;
							GameObject.Find(obj_mat+"3").collider.enabled = true;
							gameObject.renderer.material = emptybox;
						}
						else
						{
							GameObject.Find(obj_mat+"2").renderer.enabled = true;
							GameObject.Find(obj_mat+"2").collider.enabled = true;
							gameObject.renderer.material = emptybox;
						}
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
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Lets Update test the full row again once the player has changed it.
			bgt4_25.audio_wrong = true;
			
		}
	}
}
