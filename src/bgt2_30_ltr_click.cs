/*
 * Moves a clicked choice piece into the first empty slot of five, found by the names ltr1 to ltr5,
 * and hides the piece; the shared counter stops rising at 4.
 */
using Mono.Data.SqliteClient;
using UnityEngine;
public class bgt2_30_ltr_click : MonoBehaviour {
	GameObject[] ltr = new GameObject[5];
	public static int counter;

	void Start() {
		ltr [0] = GameObject.Find ("ltr1");
		ltr [1] = GameObject.Find ("ltr2");
		ltr [2] = GameObject.Find ("ltr3");
		ltr [3] = GameObject.Find ("ltr4");
		ltr [4] = GameObject.Find ("ltr5");
	}
    void Update() {
	    
	}

	void OnMouseUp() {
        for  (int a=0; a<=(ltr.Length-1); a++) {
				if ( ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[a].renderer.material = this.gameObject.renderer.material;
					this.gameObject.renderer.enabled = false;	
					this.gameObject.collider.enabled = false;
					
					// Ends the loop after the first empty slot; if none is empty the piece stays
					// visible.
					a = ltr.Length-1;
				}
		}

		if (counter < 4) {
			counter++;
		}

		Debug.Log (counter.ToString ());
	}
}
