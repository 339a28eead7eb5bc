/*
 * Drops this letter tile into the first answer box, among ltr1 to ltr5, whose material name starts
 * with "empty_box". It copies the tile's material to that box, then hides the tile and disables
 * its collider. The shared static counter rises per click, capped at 4.
 */
using UnityEngine;

public class bgt5_28_ltr_click : MonoBehaviour {
	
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

	void OnMouseUp()
	{
		for (int i=0; i<=ltr.Length-1; i++)
		{
			// Substring(0,9) needs every box material name to be at least 9 characters long.
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Jumping i to the last index stops the search, so only the first empty box is
				// filled.
				i = ltr.Length-1;
			}
		}

		if (counter < 4)
		{
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
