/*
 * Moves a clicked letter choice into the first of four answer boxes that is still empty, hides the
 * choice, and raises a click counter shared through a static field.
 */
using UnityEngine;

public class bgt2_17_ltr_click : MonoBehaviour {

	public static int counter = 0;
	GameObject[] ltr = new GameObject[4];

	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		for (int x = 0; x <= ltr.Length-1; x++){
			// A box counts as empty while its material name starts with the nine characters
			// "empty_box". Setting x to the last index ends the loop, so only one box is filled
			// per click.
			if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;	
				x = ltr.Length-1;
			}
		}
		// The static counter stops at 4.
		if (counter<4){
			counter++;		
		}
		Debug.Log(counter.ToString());
	}


}
