/*
 * Places a clicked choice piece into the first empty slot of six, found by the names ltr1 to ltr6,
 * hides the piece and counts the click in a static counter capped at 4.
 */
using Mono.Data.SqliteClient;
using UnityEngine;
public class bgt2_3_ltr_click : MonoBehaviour {
	GameObject[] ltr = new GameObject[6];
	public static int counter;

	void Start() {
		ltr [0] = GameObject.Find ("ltr1");
		ltr [1] = GameObject.Find ("ltr2");
		ltr [2] = GameObject.Find ("ltr3");
		ltr [3] = GameObject.Find ("ltr4");
		ltr [4] = GameObject.Find ("ltr5");
		ltr [5] = GameObject.Find ("ltr6");
	}
    void Update() {
	    
	}

	void OnMouseUp() {
        for (int a=0; a<=(ltr.Length-1); a++) {
				// The piece is hidden only when an empty slot was found; the loop then ends.
				if ( ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[a].renderer.material = this.gameObject.renderer.material;
					this.gameObject.renderer.enabled = false;	
					this.gameObject.collider.enabled = false;
					
					a = ltr.Length-1;
				}
		}

		// With the cap, counter stays between 0 and 4 through this script; bgt2_3 resets it to 0.
		if (counter < 4) {
			counter++;
		}

		Debug.Log (counter.ToString ());
	}
}
