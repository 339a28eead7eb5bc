/*
 * On each choice tile: on release, copies its material into the first empty slot among ltr1 to
 * ltr5, hides itself, and raises the shared counter up to 4.
 */
using UnityEngine;

public class bgt4_3_ltr_click : MonoBehaviour {
	GameObject[] ltr = new GameObject[5];
	public static int counter;
	void Start () {
		// Slots are found by object name, so ltr1 to ltr5 must exist when Start runs.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	void Update () {
	
	}
	void OnMouseUp(){
		for(int i=0; i<=ltr.Length-1; i++){
			if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box"){
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}
		// Capped at 4; bgt4_3 resets it to 0 on a wrong answer.
		if(counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
