/*
 * Attached to a choice tile. A release copies the tile's material into the first empty slot among
 * ltr1 to ltr7, hides and disables the tile, and raises the shared counter up to a cap of 4.
 */
using UnityEngine;

public class bgt2_ltr_click : MonoBehaviour 
{
	GameObject[] ltr= new GameObject[7];
	
	public static int counter;
	
	void Start () 
	{
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseUp ()
	{
		for (int x=0;x<=(ltr.Length-1);x++)
		{
			// A slot counts as empty when the first 9 characters of its material name are
			// empty_box.
			if ((ltr[x].renderer.material.name).Substring(0,9) == "empty_box")
			{
				ltr[x].renderer.material  =  renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				// Ends the loop so one tile fills only one slot. If no slot is empty, the tile
				// still gets hidden.
				x=(ltr.Length-1);
			}
		}
		
		if (counter < 4)
		{
			counter++;
		}
		Debug.Log(counter);
		
	}
}
