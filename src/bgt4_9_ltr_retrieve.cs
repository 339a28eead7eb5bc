using UnityEngine;

/// <summary>
/// Answer box that returns its letter to the choices when tapped.
/// </summary>
public class bgt4_9_ltr_retrieve : MonoBehaviour {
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
		// The first character of the material name is used as the name of the choice object to
		// show again.
		obj_mat = renderer.material.name.Substring(0,1);
		if(!renderer.material.name.StartsWith("empty_box"))
		{
			// GameObject.Find runs on every call, so a choice object named after that character
			// has to exist in the scene.
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			renderer.material = emptybox;
			bgt4_9.audio_wrong = true;
		}
	}
}
