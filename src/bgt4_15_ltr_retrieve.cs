/*
 * Attached to each answer slot. Pressing a filled slot shows the choice object named by the first
 * character of the slot's material again and resets the slot to emptybox. The letter "a" has three
 * choice objects, and the first hidden one in the order a, a1, a2 is restored, with a2 used
 * whenever a and a1 are both visible.
 */
using UnityEngine;

public class bgt4_15_ltr_retrieve : MonoBehaviour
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
										if (GameObject.Find (obj_mat + "1").renderer.enabled) {
												//sa 'a2' maiibalik
												GameObject.Find (obj_mat + "2").renderer.enabled = true;
												GameObject.Find (obj_mat + "2").collider.enabled = true;
					
												gameObject.renderer.material = emptybox;
										} else {
												//sa 'a1' maiibalik
												GameObject.Find (obj_mat + "1").renderer.enabled = true;
												GameObject.Find (obj_mat + "1").collider.enabled = true;
					
												gameObject.renderer.material = emptybox;
										}
								} else {
										//sa 'a' maiibalik
										GameObject.Find (obj_mat).renderer.enabled = true;
										GameObject.Find (obj_mat).collider.enabled = true;

										gameObject.renderer.material = emptybox;
								}
						} else {
								// Any letter other than "a" maps to a single choice object with
								// exactly that one-character name.
								GameObject.Find (obj_mat).renderer.enabled = true;
								GameObject.Find (obj_mat).collider.enabled = true;
			
								gameObject.renderer.material = emptybox;
						}

						// Only set when a letter went back, which allows another wrong or correct
						// sound in bgt4_15.
						bgt4_15.audio_wrong = true;
				}
		}
}
