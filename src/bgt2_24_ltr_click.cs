/*
 * Attached to each letter choice. A release copies the choice's material into the first empty box
 * among ltr1 to ltr4, then hides and disables the choice itself.
 */
using UnityEngine;

public class bgt2_24_ltr_click : MonoBehaviour {

	GameObject[] ltr = new GameObject[4];

	public static int counter;

	// Use this for initialization
	void Start () {
		ltr [0] = GameObject.Find ("ltr1");
		ltr [1] = GameObject.Find ("ltr2");
		ltr [2] = GameObject.Find ("ltr3");
		ltr [3] = GameObject.Find ("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp() {
		for (int x=0; x<=ltr.Length-1; x++) {
			if (ltr [x].renderer.material.name.Substring (0, 9) == "empty_box") {
				ltr [x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;

				x = ltr.Length-1;
			}		
		}

		// The count stops at 4, and it rises even when no box was empty.
		if(counter < 4) {
			counter++;
		}	

		Debug.Log (counter.ToString ());
	}
}
