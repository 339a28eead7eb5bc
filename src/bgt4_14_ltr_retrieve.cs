/*
 * Attached to each answer slot. Pressing a filled slot sends its letter back to the board and
 * resets the slot to the emptybox material. The first character of the slot's material name is
 * used as the name of the choice object to show again. For "a" and "n", the object named with a
 * trailing 1 is shown instead when the plain-named one is already visible.
 */
using UnityEngine;

public class bgt4_14_ltr_retrieve : MonoBehaviour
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

		void OnMouseDown ()
		{
				obj_mat = gameObject.renderer.material.name.Substring (0, 1);

				if (!gameObject.renderer.material.name.StartsWith ("empty_box")) {
						if (obj_mat == "a") {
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
						
						

						// Reached only when a letter was actually returned, because a slot already
						// holding empty_box skips this whole block.
						bgt4_14.audio_wrong = true;
				}
		}
}
