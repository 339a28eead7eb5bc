/*
 * Attached to each letter choice: a release copies its material into the first empty slot among
 * ltr1 to ltr9, found by name in Start, and hides the choice.
 */
using UnityEngine;

public class bgt4_2_ltr_click : MonoBehaviour {
	public static int counter;
	
	private GameObject[] ltr = new GameObject[9];
	
	void Start () 
	{
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
		ltr[7] = GameObject.Find("ltr8");
		ltr[8] = GameObject.Find("ltr9");
	}
	
	void Update () 
	{
	
	}
	
	void OnMouseUp() 
	{
		for(int i=0;i<=ltr.Length-1;i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop after the first empty slot is filled.
				i=ltr.Length-1;
			}
		}
		// counter stops at 4; it is shared with bgt4_2_hint_add, which also raises it.
		if(counter<4)
			counter++;
		Debug.Log(counter.ToString());
	}
}
