using UnityEngine;

/// <summary>
/// A letter tile that moves its material into the first empty slot among ltr1..ltr6.
/// </summary>
public class bgt11_ltr_click : MonoBehaviour {

	public static int counter;

	GameObject[] ltr = new GameObject[6];

	// Use this for initialization
	void Start () {
	
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find ("ltr6");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){

		for (int i = 0; i <= ltr.Length-1; i++) {
			// A slot counts as empty while its material name starts with the 9 characters
			// "empty_box".
			if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box"){
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled=false;
				gameObject.collider.enabled=false;

				// Ends the loop so the tile fills only one slot.
				i=ltr.Length-1;
			}
		}
		// The counter stops at 4.
		if (counter < 4) {
			counter++;
		}

		Debug.Log (counter.ToString());

	}
}
