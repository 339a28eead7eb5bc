/*
 * Script on each letter tile: a click copies its material into the first empty of the six slots,
 * hides and disables the tile, and counts up to 4.
 */
using UnityEngine;

public class bgt3_2_ltr_click : MonoBehaviour {
	
	public static int counter = 0;
	
	/// <summary>
	/// Filled by name in Start, so the slots must be named ltr1 to ltr6.
	/// </summary>
	private GameObject[] ltr = new GameObject[6];
	
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
	}
	
	void Update () {
	}
	
	void OnMouseUp()
	{
		for(int i = 0; i <= ltr.Length-1; i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}
		// The counter stops at 4; bgt3_2 resets it to 0 after a wrong answer.
		if(counter < 4)
		{
			counter++;
		}
		Debug.Log(counter);
	}
}
