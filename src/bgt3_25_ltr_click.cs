using UnityEngine;

/// <summary>
/// Letter tile: a tap drops this tile's material into the first empty slot and hides the tile.
/// </summary>
public class bgt3_25_ltr_click : MonoBehaviour {
	private GameObject[] ltr = new GameObject[9];
	static public int counter;

	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
		ltr[7] = GameObject.Find("ltr8");
		ltr[8] = GameObject.Find("ltr9");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp() {
		for(int x = 0; x <= ltr.Length - 1; x++){
			// Slots are found by scene name ltr1 to ltr9 in Start, so the scene objects must keep
			// those names.
			if(ltr[x].GetComponent<Renderer>().material.name.Substring(0,9) == "empty_box"){
				ltr[x].GetComponent<Renderer>().material = GetComponent<Renderer>().material;
				GetComponent<Renderer>().renderer.enabled = false;
				collider.enabled = false;
				// Stops after the first empty slot; if none is empty the tile stays.
				x = ltr.Length - 1;
			}
		}
		
		if(counter < 4){
			counter += 1;
		}
		
		Debug.Log(counter.ToString ());
	}
}
