/*
 * Attached to each choice tile. A release copies the tile's material into the first empty answer
 * box, hides the tile, and raises a shared counter that stops at 4.
 */
using UnityEngine;

public class bgt4_25_ltr_click : MonoBehaviour {
	
	public static int counter;
	
	GameObject[] ltr = new GameObject[8];
	// Use this for initialization
	void Start () {
	
		// The boxes are looked up by the names ltr1 to ltr8, so the scene's boxes must carry
		// exactly these names.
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
		
		for (int i=0; i <= ltr.Length -1; i++)
		{
			
			
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
			
		}
		
		// Increments even when every box was full and nothing moved. bgt4_25 sets it back to 0 on
		// a wrong answer.
		if(counter < 4)
		{
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
