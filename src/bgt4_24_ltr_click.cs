/*
 * Attached to each letter choice. On release, its material is copied into the first empty slot
 * among the objects named ltr1 to ltr8, and the choice is hidden and made unclickable.
 */
using UnityEngine;

public class bgt4_24_ltr_click : MonoBehaviour {
	
	public static int counter;
	private GameObject[] ltr = new GameObject[8];
	
	
	void Start () {
		ltr[0] = GameObject.Find ("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
		ltr[5] = GameObject.Find ("ltr6");
		ltr[6] = GameObject.Find ("ltr7");
		ltr[7] = GameObject.Find ("ltr8");
	}	
	
	void Update () {
	}
	
	void OnMouseUp() {
		for (int ctr = 0; ctr <= ltr.Length - 1; ctr++) {
			// When no slot is empty, nothing moves, but the counter below can still rise.
			if (ltr[ctr].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[ctr].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				ctr = ltr.Length - 1;
			}
		}
		// The counter stops at 4. The puzzle script sets it back to 0 after a wrong answer.
		if (counter < 4) {
			counter = counter + 1;
		}
		Debug.Log(counter);
	}
}
