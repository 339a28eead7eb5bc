/*
 * Clicking a letter choice copies its material into the first answer box whose material name
 * starts with "empty_box". It then hides the choice and disables its collider so the same choice
 * cannot be placed twice.
 */
using UnityEngine;

public class bgt2_14_ltr_click : MonoBehaviour {

	private GameObject[] ltr = new GameObject[5];
	public static int counter;

	// Use this for initialization
	void Start () {

		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){

		for(int i=0; i<=ltr.Length-1; i++) {
			// Substring(0,9) needs every box material name to have at least 9 characters.
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				// Jumping i to the last index stops the search after the leftmost empty box is
				// filled.
				i = ltr.Length-1;
			}
		}

		if (counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
