/*
 * Moves a clicked letter tile into the first empty slot of four, hides and disables it, and counts
 * placements in a static counter capped at four.
 */
using UnityEngine;

public class bgt29_ltr_click : MonoBehaviour {
	public static int counter;
	
	private GameObject[] ltr = new GameObject[4];
	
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
		for (int i=0; i<=ltr.Length-1; i++)
			{
				if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
				{
					ltr[i].renderer.material = renderer.material;
					renderer.enabled = false;
					collider.enabled = false;
					i = ltr.Length-1; //to stop "for" loop
				}
			}
		
		
		// bgt29 resets this counter to 0 after a full wrong answer.
		if(counter < 4)
		{counter++;}
		
		print(counter);
	}
}
