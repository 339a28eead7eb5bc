/*
 * A letter choice. Clicking it copies its material into the first empty slot among ltr1 to ltr9
 * and hides the choice, then bumps a shared counter that is capped at 4.
 */
using UnityEngine;

public class bgt3_10_ltr_click : MonoBehaviour {

	GameObject[] ltr = new GameObject[9];
	public static int counter = 0;
	
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
		ltr[7] = GameObject.Find("ltr8");
		ltr[8] = GameObject.Find("ltr9");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp() {
			for(int i = 0; i <= (ltr.Length - 1); i++){
				if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[i].renderer.material = gameObject.renderer.material;
					gameObject.renderer.enabled = false;
					gameObject.collider.enabled = false;
					i = (ltr.Length - 1);
				}
			}
		// Counts up even when no slot was empty; bgt3_10 resets the counter to 0 on a wrong word,
		// and bgt3_10_hint_add also adds to it.
		if (counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
