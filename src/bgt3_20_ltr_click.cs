/*
 * Attached to each letter tile: a click moves its material into the first empty answer slot, hides
 * and disables the tile, and raises the shared counter up to 4.
 */
using UnityEngine;

public class bgt3_20_ltr_click : MonoBehaviour {
	
	public static int counter = 0;
	
	/// <summary>
	/// Found by name in Start, so the slots must be named ltr1 to ltr4.
	/// </summary>
	private GameObject[] ltr = new GameObject[4];
	
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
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
				// Stops the loop so that only the first empty slot is filled.
				i = ltr.Length-1;
			}
		}
		if(counter < 4)
		{
			counter++;
		}
		Debug.Log(counter);
	}
}
