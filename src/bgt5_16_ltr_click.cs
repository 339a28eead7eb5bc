/*
 * Letter tile. On release, its material is copied into the first slot whose material is still
 * empty_box, and the tile is hidden and made unclickable. The slots are found by object name in
 * Start.
 */
using UnityEngine;

public class bgt5_16_ltr_click : MonoBehaviour {
	
	private GameObject[] ltr = new GameObject[6];
	
	public static int counter; 

	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find ("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
		ltr[5] = GameObject.Find ("ltr6");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUp() {
		
		for (var a = 0; a <= ltr.Length-1; a++) {
			if (ltr[a].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[a].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
			
				a = ltr.Length-1;
			}

		}
		// The counter stops at 4, while the hint button and a wrong answer change it from outside.
		if (counter < 4) {
			counter ++;
		}


		Debug.Log (counter.ToString());
	}
}
