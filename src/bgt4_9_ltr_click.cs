/*
 * Handles a tap on a letter tile. The tile's material is copied into the first empty box among
 * ltr1 to ltr5, which are found at Start, and the tile is hidden. A shared static counter rises
 * per tap, up to 4.
 */
using UnityEngine;

public class bgt4_9_ltr_click : MonoBehaviour {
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
		for(int i = 0; i <= ltr.Length-1; i++)
		{
			// A box counts as empty when the first nine characters of its material name are
			// "empty_box".
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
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
