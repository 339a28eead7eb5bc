/*
 * Clicking a filled slot shows a choice tile for its letter again and puts emptybox back into the
 * slot.
 */
using UnityEngine;

public class bgt5_ltr_retrieve : MonoBehaviour
{	
	string obj_mat;
	public Material emptybox;

	void Start()
	{}
	
	void Update() 
	{}
	
	void OnMouseDown() {
		// Tiles are found by name from the first letter of the slot's material. "a" has tiles a,
		// a1 and a2, and "n" has n and n1, and the first hidden one is restored; for example, with
		// a visible and a1 hidden, a1 returns. Hint-filled slots have their collider disabled and
		// get no clicks.
		obj_mat = gameObject.renderer.material.name.Substring(0, 1);	
		
		if (!gameObject.renderer.material.name.StartsWith("empty_box")) {
			if (obj_mat == "a") {
				if ((GameObject.Find(obj_mat).renderer.enabled) == true) {
					if ((GameObject.Find(obj_mat + "1").renderer.enabled) == true) {
						GameObject.Find(obj_mat + "2").renderer.enabled = true;
						GameObject.Find(obj_mat + "2").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
					else {
						GameObject.Find(obj_mat + "1").renderer.enabled = true;
						GameObject.Find(obj_mat + "1").collider.enabled = true;
						gameObject.renderer.material = emptybox;
					}
				}
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}	
			}
			else if (obj_mat == "n")  {
				if ((GameObject.Find(obj_mat).renderer.enabled) == true) {
					GameObject.Find(obj_mat + "1").renderer.enabled = true;
					GameObject.Find(obj_mat + "1").collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}	
				else {
					GameObject.Find(obj_mat).renderer.enabled = true;
					GameObject.Find(obj_mat).collider.enabled = true;
					gameObject.renderer.material = emptybox;
				}
			}
			else {
				GameObject.Find(obj_mat).renderer.enabled = true;
				GameObject.Find(obj_mat).collider.enabled = true;
				gameObject.renderer.material = emptybox;
			}
			// Re-arms bgt5's sound checks.
			bgt5.audio_wrong = true;
		}	
	}
}
