/*
 * Clicking a filled slot returns its letter tile, found by the slot material's first letter,
 * resets the slot to empty and re-arms the wrong-answer check.
 */
using UnityEngine;

public class bgt3_2_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	
	private string obj_mat;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown()
	{
		obj_mat = gameObject.renderer.material.name.Substring(0,1);

		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			// The letter a has two tiles: when the tile named "a" is already visible, the tile
			// named "a1" is re-enabled instead.
			if(obj_mat == "a")
			{
				if(GameObject.Find(obj_mat).renderer.enabled)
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
			else
			{
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			bgt3_2.audio_wrong = true;

		}
	}
}
