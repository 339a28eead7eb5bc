/*
 * Attached to an answer tile: pressing a filled tile clears it and shows again the choice object
 * named after the tile's letter.
 */
using UnityEngine;

public class bgt4_19_ltr_retrieve : MonoBehaviour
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
	
	/// <summary>
	/// Hint-filled tiles have their collider disabled, so this handler does not fire for them.
	/// </summary>
	void OnMouseDown()
	{
		// Choice objects are named by their letter, so the first character of the tile's material
		// name finds the matching choice.
		obj_mat = gameObject.renderer.material.name.Substring (0, 1);
				
		if (!gameObject.renderer.material.name.StartsWith ("empty_box")) {
			
			// The letters g and n each have two choice objects, "g"/"g1" and "n"/"n1". If the
			// plain one is already visible, the second copy is the one brought back.
			if (obj_mat == "g") {
				if (GameObject.Find (obj_mat).renderer.enabled) {
					GameObject.Find (obj_mat + "1").renderer.enabled = true;
					GameObject.Find (obj_mat + "1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				} else {
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			} else if (obj_mat == "n") {
				if (GameObject.Find (obj_mat).renderer.enabled) {
					GameObject.Find (obj_mat + "1").renderer.enabled = true;
					GameObject.Find (obj_mat + "1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				} else {
					GameObject.Find (obj_mat).renderer.enabled = true;
					GameObject.Find (obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			} else {
				GameObject.Find (obj_mat).renderer.enabled = true;
				GameObject.Find (obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Re-arms the riddle script's correct sound and full-tiles wrong check after the tiles
			// change.
			bgt4_19.audio_wrong = true;
		} else {
		}
	}
}
