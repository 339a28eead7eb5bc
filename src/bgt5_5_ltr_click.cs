using UnityEngine;

/// <summary>
/// Clicking a letter choice puts its material in the first empty box and hides the choice.
/// </summary>
public class bgt5_5_ltr_click : MonoBehaviour {
	public static int counter;
	/// <summary>
	/// Boxes are found by the scene names ltr1 to ltr6.
	/// </summary>
	GameObject[] ltr = new GameObject[6];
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

	void OnMouseUp()
	{
		for (int i = 0; i <= ltr.Length-1; i++) {
						if (ltr [i].renderer.material.name.Substring (0, 9) == "empty_box") {
							ltr [i].renderer.material = gameObject.renderer.material;
							renderer.enabled = false;
							collider.enabled = false;
							// Ends the loop after one box is filled.
							i = ltr.Length-1;
								}
					}
	// The counter never goes past 4.
	if (counter < 4) 
		counter = counter +1;
	
		Debug.Log(counter.ToString ());
	}
}
