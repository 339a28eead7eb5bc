/*
 * Attached to each letter choice. Releasing it copies its material into the first slot from ltr1
 * to ltr7 that still shows empty_box, then hides the choice and disables its collider.
 */
using UnityEngine;

public class bgt4_15_ltr_click : MonoBehaviour
{

		public static int counter;

		private GameObject[] ltr = new GameObject[7];
		
		// Use this for initialization
		void Start ()
		{
				// The slots are found by name when the scene starts, so objects named ltr1 to ltr7
				// must already exist then.
				ltr [0] = GameObject.Find ("ltr1");
				ltr [1] = GameObject.Find ("ltr2");
				ltr [2] = GameObject.Find ("ltr3");
				ltr [3] = GameObject.Find ("ltr4");
				ltr [4] = GameObject.Find ("ltr5");
				ltr [5] = GameObject.Find ("ltr6");
				ltr [6] = GameObject.Find ("ltr7");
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
		
				// counter is shared with bgt4_15 and bgt4_15_hint_add; each press raises it only
				// up to 4, and the wrong-answer reset sets it back to 0.
				if (counter < 4) {
						counter++;
				}

				Debug.Log (counter.ToString ());
		}
}
