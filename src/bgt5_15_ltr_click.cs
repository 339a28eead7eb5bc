/*
 * Letter choice tile for the eight-slot riddle. On release it puts its material into the first
 * empty slot among ltr1 to ltr8 and hides itself. It then raises the shared counter, which stops
 * at 4 and is reset to 0 by bgt5_15 after a wrong answer.
 */
using UnityEngine;

public class bgt5_15_ltr_click : MonoBehaviour {
	

	public static int counter;
	GameObject[] ltr = new GameObject[8];
		
	// Use this for initialization
	void Start () {
	
			// All eight slots must be found here, since every click reads each one up to the first
			// empty.
			ltr [0] = GameObject.Find("ltr1");
			ltr [1] = GameObject.Find("ltr2");
			ltr [2] = GameObject.Find("ltr3");
			ltr [3] = GameObject.Find("ltr4");
			ltr [4] = GameObject.Find("ltr5");
			ltr [5] = GameObject.Find("ltr6");
			ltr [6] = GameObject.Find("ltr7");
			ltr [7] = GameObject.Find("ltr8");
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseUp()
	{
		for (int x = 0; x <= ltr.Length - 1; x++) {
				
				if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box")
				{
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop so this letter goes into one slot only.
				x = ltr.Length - 1;
				}
			}
		if( counter < 4)
		{
		counter = counter + 1;
		}
		
		Debug.Log(counter);
	}
}
