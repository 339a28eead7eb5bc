/*
 * Clicking a filled answer box returns its letter tile to the choices and empties the box.
 */
using UnityEngine;

public class bgt5_29_ltr_retrieve : MonoBehaviour {

	public Material emptybox;
	string obj_mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown()
	{
		// The material's first character doubles as the name of the letter tile object to re-show.
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);

		if (!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			// This re-arms the wrong-answer check in bgt5_29.Update for the next full set of
			// boxes.
			bgt5_29.audio_wrong = true;
		}
	}
}
