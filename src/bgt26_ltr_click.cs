/*
 * Clicking a choice tile copies its material into the first empty slot among the four objects
 * found as ltr1 to ltr4, then hides the tile and turns off its collider.
 */
using UnityEngine;

public class bgt26_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[4];
	
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseUp() {
		for (int i = 0; i < ltr.Length; i++) {
						if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
								ltr [i].renderer.material = gameObject.renderer.material;						
								gameObject.renderer.enabled = false;
								gameObject.collider.enabled = false;
								// Ends the loop after one slot is filled; if no slot is empty, the
								// tile stays where it is.
								i = ltr.Length - 1;
						}
				}
		// counter is shared static state that stops at 4, and bgt26 resets it to 0 after a wrong
		// answer.
		if(counter<4){
				counter++;
		}
		Debug.Log (counter.ToString ());
	}
}
