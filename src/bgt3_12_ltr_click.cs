/*
 * Moves a clicked letter choice into the first empty answer slot and hides the choice; the slots
 * are the scene objects named ltr1 to ltr5.
 */
using UnityEngine;

public class bgt3_12_ltr_click : MonoBehaviour {

	public static int counter;
	GameObject[] ltr = new GameObject[5];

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
		for(int j=0;j<= ltr.Length-1;j++){
			// A slot counts as empty while its material name begins with "empty_box"; setting j to
			// the last index stops at the first one.
			if(ltr[j].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[j].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				j = ltr.Length-1;
			}
		}

		// The shared counter goes up on every release, even with no empty slot, and stays capped
		// at 4.
		if(counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
