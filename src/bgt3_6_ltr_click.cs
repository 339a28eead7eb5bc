/*
 * Moves a tapped letter tile into the first empty answer slot among ltr1 to ltr4. It then hides
 * the tile and turns off its collider so it cannot be tapped again.
 */
using UnityEngine;

public class bgt3_6_ltr_click : MonoBehaviour {
	public static int counter = 0 ;
	GameObject[] ltr = new GameObject[4];
	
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

	void OnMouseUp(){
		for (int x = 0; x<=ltr.Length-1; x++) {
			// A slot counts as empty while its material name starts with "empty_box".
			if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Setting x to the last index ends the loop after this pass, so only the first
				// empty slot is filled.
				x = ltr.Length-1;
			}
		}

		// The shared counter rises on every release, whether or not a slot was filled, and stops
		// at 4.
		if (counter < 4) {
			counter++;
		}

		Debug.Log (counter.ToString ());

	}
}
