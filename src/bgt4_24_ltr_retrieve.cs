/*
 * Attached to each answer slot. Pressing a filled slot puts back the letter choice named after the
 * slot material's first character, and turns the slot into an empty box.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_24_ltr_retrieve : MonoBehaviour {
	
	public Material emptybox;
	private string obj_mat;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown() {
		obj_mat = gameObject.renderer.material.name.Substring(0,1);
		if (!gameObject.renderer.material.name.StartsWith("empty_box")) 
		{
			// "a" has up to three choice objects: "a", "a1" and "a2". If "a" is hidden it is
			// shown; otherwise "a1" is shown if hidden; otherwise "a2".
			if (obj_mat == "a")
			{
				if (GameObject.Find(obj_mat).renderer.enabled)
				{
					if (GameObject.Find(obj_mat + "1").renderer.enabled)
					{
						GameObject.Find(obj_mat + "2").renderer.enabled = true;
						GameObject.Find(obj_mat + "2").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
					else
					{
						GameObject.Find(obj_mat + "1").renderer.enabled = true;
						GameObject.Find(obj_mat + "1").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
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
			// Re-arms the wrong-answer check, so filling all slots again can trigger another
			// reset.
			bgt4_24.audio_wrong = true;
		}
	}
}
