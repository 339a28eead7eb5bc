using UnityEngine;

/// <summary>
/// A letter tile. Tapping it moves its material into the first empty box and hides the tile.
/// </summary>
public class bgt2_7_ltr_click : MonoBehaviour {

	private GameObject[] ltr = new GameObject[7];
	public static int counter;

	// Use this for initialization
	void Start () {

		// The answer boxes are found by name, so the scene must contain objects named ltr1 through
		// ltr7.
		ltr[0] = GameObject.Find("ltr1"); 
		ltr[1] = GameObject.Find("ltr2"); 
		ltr[2] = GameObject.Find("ltr3"); 
		ltr[3] = GameObject.Find("ltr4"); 
		ltr[4] = GameObject.Find("ltr5"); 
		ltr[5] = GameObject.Find("ltr6"); 
		ltr[6] = GameObject.Find("ltr7"); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp() {
		for (int i=0; i<=ltr.Length-1; i++) {
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				// Ends the loop so the tile fills only one box. If no box is empty, the tile stays
				// where it is.
				i = ltr.Length-1;
			}
		}

		if(counter < 4) {
			counter++;
		}

		Debug.Log(counter.ToString());
	}
}
