/*
 * Attached to each letter choice: on release it copies its material into the first empty slot
 * among ltr1 to ltr6 and hides itself.
 */
using UnityEngine;

public class bgt3_ltr_click : MonoBehaviour {
	public static int counter;
	private GameObject[] ltr = new GameObject[6];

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

	void OnMouseUp(){
		for (int i =0; i <=ltr.Length-1 ; i++){
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}
		// The counter stops at 4 and rises even when no slot was empty; bgt3 resets it to 0 after
		// a wrong answer.
		if (counter < 4) {
			counter = counter + 1;
		}
		Debug.Log (counter.ToString ());
	}
}
