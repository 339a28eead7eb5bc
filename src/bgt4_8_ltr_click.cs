/*
 * Places a clicked letter tile into the first empty slot among ltr1 to ltr4, hides the tile and
 * counts placements up to 4.
 */
using UnityEngine;

public class bgt4_8_ltr_click : MonoBehaviour {

	public static int  counter;
	
	private GameObject[] ltr = new GameObject[4];
	
	void Start () {
		ltr[0] = GameObject.Find("ltr1");	
		ltr[1] = GameObject.Find("ltr2");	
		ltr[2] = GameObject.Find("ltr3");	
		ltr[3] = GameObject.Find("ltr4");	
	}
	
	void Update () {
	}

	void OnMouseUp(){
		for(int i = 0 ; i <= ltr.Length - 1 ; i++){
			if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box"){
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop so that each click fills one slot.
				i = ltr.Length - 1;
			}
		}
		
		if(counter < 4){	
			counter ++;
		}
		
		Debug.Log(counter.ToString());
		
	}
}
