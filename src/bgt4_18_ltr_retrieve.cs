/*
 * Clears a filled answer slot on click. It shows again the choice tile named by the first
 * character of the slot's material name, then re-arms the puzzle's sound flag.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_18_ltr_retrieve : MonoBehaviour {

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
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(!gameObject.renderer.material.name.StartsWith("empty_box"))
		{
			GameObject.Find(obj_mat).renderer.enabled = true;
			GameObject.Find(obj_mat).collider.enabled = true;
			gameObject.renderer.material = emptybox;
			bgt4_18.audio_wrong = true;
		}
	}
}
