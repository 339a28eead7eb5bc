using UnityEngine;

/// <summary>
/// On a letter choice: puts its material into the first empty tile and hides the choice.
/// </summary>
public class bgt5_23_ltr_click : MonoBehaviour {

	public static int counter;

	private GameObject[] ltr = new GameObject[10];

	// Use this for initialization
	void Start () {
		// Tiles are looked up by name, so the scene must contain ltr1 to ltr10.
		ltr [0] = GameObject.Find ("ltr1");
		ltr [1] = GameObject.Find ("ltr2");
		ltr [2] = GameObject.Find ("ltr3");
		ltr [3] = GameObject.Find ("ltr4");
		ltr [4] = GameObject.Find ("ltr5");
		ltr [5] = GameObject.Find ("ltr6");
		ltr [6] = GameObject.Find ("ltr7");
		ltr [7] = GameObject.Find ("ltr8");
		ltr [8] = GameObject.Find ("ltr9");
		ltr [9] = GameObject.Find ("ltr10");
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		for (int i = 0; i <= ltr.Length - 1; i++) {
		
			//pgchk ng ltr kung blanko
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") {
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				
				//retrieve na lang ng loop, valid na
				i = ltr.Length-1;
			}
		}
		
		//pgchk ng limit sa hint kainin
		if (counter < 4) {
			counter++;
		}
		Debug.Log (counter.ToString ());
	}
}
