/*
 * Letter choice: releasing it moves its material into the first empty slot among ltr1 to ltr4 and
 * hides this choice.
 */
using UnityEngine;

public class bgt4_16_ltr_click : MonoBehaviour {

	public static int counter;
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
	
	void OnMouseUp() {
		for(int i = 0; i <= ltr.Length - 1; i++) {
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length - 1;
			}
		}
		// counter rises on every release, even when no slot was free, and stops at 4.
		if(counter < 4)
			counter = counter + 1;
		
		Debug.Log(counter.ToString());
	}
}
