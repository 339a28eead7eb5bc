/*
 * Letter tile: on release it copies its material into the first slot named ltr1 to ltr5 that still
 * shows "empty_box", then hides and disables itself; counter stops at 4.
 */
using UnityEngine;

public class bgt2_20_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[5];
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	void Update () {
		
	}
	
	void OnMouseUp(){
		for(int a=0; a<=(ltr.Length-1); a++){
			if(ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[a].renderer.material = renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				// If no slot is empty, the tile stays visible and clickable.
				a = ltr.Length-1;
			}
		}
		if(counter < 4) counter++;
		Debug.Log(counter.ToString());
	}
}
