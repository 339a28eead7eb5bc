/*
 * A letter tile: on release its material goes into the first empty box among ltr1 to ltr7 and the
 * tile is hidden. The static counter rises to at most 4 and bgt2_21 sets it back to 0.
 */
using UnityEngine;

public class bgt2_21_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[7];
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
	}
	
	void Update () {
		
	}
	void OnMouseUp(){
		for(int x = 0; x <= ltr.Length-1; x++){
			if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[x].renderer.material = base.gameObject.renderer.material;
				base.gameObject.renderer.enabled = false;
				base.gameObject.collider.enabled = false;
				x = ltr.Length-1;
			}
		}
		if(counter<4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
