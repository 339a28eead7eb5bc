/*
 * Acts as a letter choice: on release it copies its material into the first empty slot among ltr1
 * to ltr4 and hides itself, and counter counts placements up to 4.
 */
using UnityEngine;

public class bgt10_ltr_click : MonoBehaviour {
	public static int counter = 0;
	private GameObject[] ltr = new GameObject[4];
	private void Start () {
		// Slots are found by name, so the scene must contain objects named ltr1 to ltr4.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	private void Update () {
	
	}
	private void OnMouseUp() {
		for (int x = 0; x <= ltr.Length-1; x++) {
			if (ltr[x].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[x].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				x = ltr.Length-1;
			}
		}
		if (counter < 4) {
			counter++;
		}
		Debug.Log(counter.ToString());
	}
} 
