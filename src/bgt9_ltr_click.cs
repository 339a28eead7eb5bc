/*
 * Places a clicked letter choice into the first empty slot among ltr1 to ltr6, which Start finds
 * by name, then hides the choice and disables its collider.
 */
using UnityEngine;

public class bgt9_ltr_click : MonoBehaviour {
	public static int counter;
	
	private GameObject[] ltr = new GameObject[6];
	
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUp(){
		for (int i = 0; i <= ltr.Length-1; i++) {
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				
				// Stops after the first empty slot; the shared counter still rises, up to 4, even
				// when every slot was full.
				i = ltr.Length-1;
			}
		}
		
		if (counter < 4) {
			counter++;
		}
		
		Debug.Log(counter);
	}
}
