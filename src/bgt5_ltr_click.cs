/*
 * On release, a letter tile copies its material into the first slot, found by the names ltr1 to
 * ltr8, whose material name starts with "empty_box", then hides and disables itself.
 */
using UnityEngine;

public class bgt5_ltr_click : MonoBehaviour
{	
	GameObject[] ltr = new GameObject[8];
	public static int counter;
	
	void Start()
	{
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
		ltr[7] = GameObject.Find("ltr8");
	}
	
	void Update()
	{}
	
	
	void OnMouseUp()
	{
		for (int j  = 0; j <= ltr.Length-1; j++) {
			if (ltr[j].renderer.material.name.Substring(0, 9) == "empty_box") {			
				ltr[j].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				j = ltr.Length-1;
			}
		}
		
		// Capped at 4; bgt5 sets it back to 0 after a wrong guess.
		if (counter < 4) {
			counter = counter + 1;
		}
		Debug.Log(counter);
	}
}
