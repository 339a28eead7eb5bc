/*
 * Moves a clicked letter choice into the first empty answer slot and hides the choice; the slots
 * are found by the names ltr1 to ltr5 when the script starts.
 */
using UnityEngine;

public class bgt4_21_ltr_click : MonoBehaviour {
	
		public static int counter;
		private GameObject[] ltr = new GameObject[5];
	
	void Start () {
		ltr[0] = GameObject.Find ("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUp() {
		for (int c = 0; c <= ltr.Length -1; c++){
			if ((ltr[c].renderer.material.name).Substring(0,9) == "empty_box"){
				ltr[c].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				c = ltr.Length-1;
			}
		}
		// counter stops at 4 and rises even when no slot was empty; bgt4_21 resets it to 0 on a
		// wrong guess.
		if (counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
