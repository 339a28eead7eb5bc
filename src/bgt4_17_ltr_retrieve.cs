/*
 * Clears a filled answer slot on click and returns its letter to the choices. The first character
 * of the slot's material name is used as the name of the choice tile to show again.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_17_ltr_retrieve : MonoBehaviour {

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
			// The letter a has two tiles, named "a" and "a1". The hidden "a" is restored first; if
			// "a" is already showing, "a1" is restored instead.
			if(obj_mat == "a")
			{
				if(GameObject.Find(obj_mat).renderer.enabled==false)
				{
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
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
			// Re-arms the puzzle's sound flag, so the wrong-answer sound can play again once all
			// slots are refilled.
			bgt4_17.audio_wrong = true;
		}
	}
}
