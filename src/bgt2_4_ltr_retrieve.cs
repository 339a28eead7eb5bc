/*
 * Answer box. Pressing a filled box returns its letter to the choice tiles by showing and
 * re-enabling the tile named by the first letter of the box material. It then resets the box to
 * emptybox and re-arms bgt2_4's sound flag.
 */
using UnityEngine;

public class bgt2_4_ltr_retrieve : MonoBehaviour {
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
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		// Boxes whose material name starts with empty_box ignore the press.
		if(gameObject.renderer.material.name.Substring(0,9) != "empty_box")
		{
			// The letters s, i, n and g each have two tiles, named by the letter alone and by the
			// letter plus 1. If the plain tile is already visible, the copy is the one still
			// placed, so the copy comes back instead. For example, with both s tiles placed, the
			// first retrieve shows s and the second shows s1.
			if(obj_mat == "s")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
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
			else if(obj_mat == "i")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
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
			else if(obj_mat == "n")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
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
			else if(obj_mat == "g")
			{
				if(GameObject.Find(obj_mat).renderer.enabled == true)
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
				// Every other letter has a single tile named after it.
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			bgt2_4.audio_wrong = true;
		}
	}
}
