/*
 * Attached to each letter choice. Releasing it copies its material into the first slot from ltr1
 * to ltr8 whose material name starts with empty_box, then hides the choice and disables its
 * collider.
 */
using UnityEngine;

public class bgt4_14_ltr_click : MonoBehaviour
{

		public static int counter;

		private GameObject[] ltr = new GameObject[8];
		
		// Use this for initialization
		void Start ()
		{
				ltr [0] = GameObject.Find ("ltr1");
				ltr [1] = GameObject.Find ("ltr2");
				ltr [2] = GameObject.Find ("ltr3");
				ltr [3] = GameObject.Find ("ltr4");
				ltr [4] = GameObject.Find ("ltr5");
				ltr [5] = GameObject.Find ("ltr6");
				ltr [6] = GameObject.Find ("ltr7");
				ltr [7] = GameObject.Find ("ltr8");

		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnMouseUp ()
		{
				for (int i = 0; i <= (ltr.Length - 1); i++) {
						if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
								ltr [i].renderer.material = gameObject.renderer.material;
								gameObject.renderer.enabled = false;
								gameObject.collider.enabled = false;
				
								i = ltr.Length - 1;
						}	
				}
		
				// counter is static and also raised by bgt4_14_hint_add; this press raises it only
				// while it is below 4, so 3 becomes 4 but 4 stays 4.
				if (counter < 4) {
						counter++;
				}

				Debug.Log (counter.ToString ());
		}
}
