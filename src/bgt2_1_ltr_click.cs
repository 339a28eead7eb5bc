using UnityEngine;

/// <summary>
/// A choice tile that fills the first empty answer slot with its letter material.
/// </summary>
public class bgt2_1_ltr_click : MonoBehaviour {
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
			// A slot is empty when its material name starts with "empty_box"; names shorter than
			// nine characters throw.
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				
				i = ltr.Length-1;
			}
		}
		
		// The counter is capped at 4; the main script resets it after a wrong full answer.
		if (counter < 4) {
			counter++;
		}
		
		Debug.Log(counter);
	}
}
