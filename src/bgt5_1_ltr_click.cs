/*
 * Handles a tap on a letter tile. Its material is copied into the first empty box among ltr1 to
 * ltr8, and the tile is hidden and made untappable. The static counter, which bgt5_1 resets on a
 * wrong answer, rises per tap, up to 4.
 */
using UnityEngine;

public class bgt5_1_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[8];
	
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
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		for(int i = 0; i <= ltr.Length-1; i++)
		{
			// If no box is empty, the tile stays visible and tappable.
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				// Moving i to the last index ends the search, so one tap fills only one box.
				i = ltr.Length-1;
			}
		}
		if(counter < 4)
		{
			counter += 1;
		}
		Debug.Log(counter.ToString());
	}
}
