/*
 * Tapping a letter tile copies its material into the first empty answer slot and hides and
 * disables the tile.
 */
using UnityEngine;

public class bgt2_16_ltr_click : MonoBehaviour {
	GameObject[] ltr = new GameObject[4];
	public static int counter;
	
	// Use this for initialization
	void Start () {
		// Finds the slots by the names ltr1 to ltr4, so objects with those names must exist in the
		// scene.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseUp(){
		for(int x=0; x<=ltr.Length-1 ; x++){
			if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box"){
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				x = ltr.Length-1;
			}
		}
		// Counts placements up to 4, the slot count. The wrong-answer check in the main script
		// resets it.
		if(counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
