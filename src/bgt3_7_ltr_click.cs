/*
 * Moves a tapped letter tile into the first empty slot among ltr1 to ltr5, then hides the tile and
 * turns off its collider.
 */
using UnityEngine;

public class bgt3_7_ltr_click : MonoBehaviour {
	public static int counter = 0 ;
	GameObject[] ltr = new GameObject[5];
	
	// Use this for initialization
	void Start () {
		ltr [0] = GameObject.Find ("ltr1");
		ltr [1] = GameObject.Find ("ltr2");
		ltr [2] = GameObject.Find ("ltr3");
		ltr [3] = GameObject.Find ("ltr4");
		ltr [4] = GameObject.Find ("ltr5");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp(){
		for (int x = 0; x<=ltr.Length-1; x++) {
			// A slot is empty while its material name starts with "empty_box".
			if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Setting x to the last index stops the loop, so only one slot is filled.
				x = ltr.Length-1;
			}
		}
		
		// The counter rises on each release but stays at most 4, although there are five slots.
		if (counter < 4) {
			counter++;
		}
		
		Debug.Log (counter.ToString ());
		
	}
}
