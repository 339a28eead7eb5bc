/*
 * Handles a click on a choice tile: the tile's material is copied into the first empty answer
 * slot, and the tile is hidden and made unclickable.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_17_ltr_click : MonoBehaviour {

	// Use this for initialization
	public static int counter;
	GameObject[] ltr = new GameObject[6];
	
	void Start () 
	{
		// The answer slots are found by the scene object names ltr1 to ltr6, so those objects must
		// exist when the scene starts.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		for(int i=0; i<=ltr.Length-1; i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}
		// The shared counter rises by one per click but never past 4.
		if(counter < 4)
		{
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
