/*
 * Choice letter tile. Start looks up the boxes ltr1 to ltr8 by name. On release, this tile's
 * material goes into the first box whose material name starts with empty_box, and the tile is
 * hidden and made unclickable.
 */
using UnityEngine;

public class bgt2_4_ltr_click : MonoBehaviour {
	public static int counter;
	private GameObject[] ltr = new GameObject[8];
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
		for(int count = 0; count <= ltr.Length - 1; count++)
		{
			if(ltr[count].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[count].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Jumping to the last index fills only one box; if none is empty, the tile stays
				// visible.
				count = ltr.Length - 1;
			}
		}
		// counter rises on each release up to 4, and bgt2_4 resets it to 0 when a wrong answer is
		// cleared.
		if(counter < 4)
			counter++;
		Debug.Log(counter.ToString());
	}
}
