/*
 * Letter choice button: a click moves its material into the first empty answer slot and hides the
 * button.
 */
using UnityEngine;

public class bgt5_17_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[8];

	// Use this for initialization
	void Start () {
		// Slots are found by the names ltr1 to ltr8 when the scene starts.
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
	 
	void OnMouseUp()
	{
		for(int x=0; x <= ltr.Length-1; x++)
		{

			if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Setting x to the last index ends the loop, so one click fills one slot.
				x = ltr.Length-1;
			}
		}

		// Capped at 4 here and reset to 0 by bgt5_17 after a wrong answer; a click that found no
		// empty slot still counts.
		if (counter < 4) {
			counter ++;
		}
		Debug.Log (counter);
	}
}
