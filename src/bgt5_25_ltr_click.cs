/*
 * Sits on each choice tile. Releasing the tile copies its material into the leftmost empty slot
 * and hides the tile, counting placements in the shared counter.
 */
using UnityEngine;

public class bgt5_25_ltr_click : MonoBehaviour
{
	public static int counter;
	private GameObject[] ltr = new GameObject[5];
	
	void Start ()
	{
		// Slots are found by name, so the scene needs objects named ltr1 to ltr5.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	void Update ()
	{
		
	}

	void OnMouseUp()
	{
	
		
		for(int a = 0 ; a <= ltr.Length - 1 ; a++)
		{
			if(ltr[a].renderer.material.name.Substring(0, 9) == "empty_box")
			{
				ltr[a].renderer.material = renderer.material;
				// The tile hides only when an empty slot was found; on a full board it stays.
				renderer.enabled = false;
				collider.enabled = false;
				a = ltr.Length - 1;
			}
		}
		
		// counter stops at 4.
		if(counter < 4)
			counter++;
			
		Debug.Log(counter.ToString());
	}
}
