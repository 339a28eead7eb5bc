using UnityEngine;

public class bgt3_28_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Tapping a filled answer box returns its letter: the tile is looked up by the first character
	/// of the box's material name.
	/// </summary>
	void OnMouseDown()
	{
		obj_mat = renderer.material.name.Substring(0, 1);
		if (!renderer.material.name.StartsWith("empty_box"))
		{
				// Assumes a tile object is named exactly that single letter; a missing one makes
				// Find return null.
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				renderer.material = emptybox;
				// Re-arms the wrong/correct sound so the next full answer is judged again.
				bgt3_28.audio_wrong = true;
		}
	}
}
