/*
 * Clicking a filled slot returns its letter: the material name's first character names the choice
 * object to show again, and the slot gets the empty material.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt4_29_ltr_retrieve : MonoBehaviour {
	public Material emptybox;
	string obj_mat;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown(){
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if(gameObject.renderer.material.name.Substring(0,9) != "empty_box")
		{
			// Two choices carry a, named a and a1; if a is already shown, a1 is the one restored.
			if(obj_mat == "a")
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
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Re-arms bgt4_29's shared sound flag after the slot changes.
			bgt4_29.audio_wrong = true;
		}
	}
}
