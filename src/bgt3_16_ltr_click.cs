/*
 * Letter tile: on release it copies its material into the first of the boxes ltr1 to ltr7 still
 * showing empty_box, then hides itself and stops taking clicks.
 */
using UnityEngine;

public class bgt3_16_ltr_click : MonoBehaviour {

	GameObject[] ltr = new GameObject[7];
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
	void Update () 
	{
	
	}
	
	void OnMouseUp()
	{
		for (int i=0; i<=ltr.Length-1;i++){
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}
		
		// Capped at 4; the increment happens even if every box was already full.
		if (counter<4)
		counter++;
		Debug.Log(counter.ToString());
	}
}
