/*
 * Clicking a letter tile moves its material into the first empty slot among the three objects
 * found as ltr1 to ltr3, then hides the tile, and it raises a shared static counter that stops at
 * 4.
 */
using UnityEngine;

public class bgt25_ltr_click : MonoBehaviour {
	public static int counter;
		GameObject[] ltr = new GameObject[3];
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp() {
		for(int i=0;i<ltr.Length;i++){
			if(ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
				ltr [i].renderer.material = gameObject.renderer.material;						
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Jumping i to the last index ends the loop, so one click fills only one slot.
				i = ltr.Length - 1;
			}
		}
		
			if (counter < 4) {
				counter++;
			}
		Debug.Log(counter.ToString());
	}
}
