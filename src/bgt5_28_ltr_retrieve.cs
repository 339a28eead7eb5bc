/*
 * Clicking a filled answer box sends its letter tile back to the choices and resets the box to the
 * empty material.
 */
using UnityEngine;

public class bgt5_28_ltr_retrieve : MonoBehaviour {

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
		// The first character of the material name is also the name of the letter tile object
		// looked up below.
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);

		if (!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt5_28.audio_wrong = true;
		}
	}
}
