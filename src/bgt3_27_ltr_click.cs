/*
 * Handles a click on a letter choice. The letter goes into the first empty answer slot and the
 * choice is hidden.
 */
using UnityEngine;

public class bgt3_27_ltr_click : MonoBehaviour {
	
	GameObject[] ltr = new GameObject[6];
	public static int counter;

	// Use this for initialization
	void Start () {

		// Slots are looked up by the scene names ltr1 to ltr6 in order, so they fill left to
		// right.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseUp(){

		for(int num = 0; num <= ltr.Length-1; num++){
			if(ltr[num].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[num].renderer.material = renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				// Stops the loop so one click fills one slot. With no empty slot, the choice stays
				// visible.
				num = ltr.Length-1;
			}
		}

		// Capped at 4; the main script resets it to 0 after a wrong answer.
		if(counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());

	}
}
