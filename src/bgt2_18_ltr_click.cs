/*
 * A clicked letter choice. Start finds the eight answer boxes by name, and on release the choice
 * copies its material into the first box whose material name begins with "empty_box", then hides
 * itself and disables its collider.
 */
using UnityEngine;

public class bgt2_18_ltr_click : MonoBehaviour {

	public static int counter = 0;
	GameObject[] ltr = new GameObject[8];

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
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		for (int x = 0; x <= ltr.Length-1; x++){
			if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;	
				// Ends the loop so that only one box is filled per click.
				x = ltr.Length-1;
			}
		}
		// The shared counter is reset by bgt2_18 on a wrong answer, is raised by hints, and stops
		// at 4 here.
		if (counter<4){
			counter++;		
		}
		Debug.Log(counter.ToString());
	}


}
