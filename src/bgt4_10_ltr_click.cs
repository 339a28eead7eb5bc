/*
 * Letter choice that, when released, moves its material into the first empty answer slot and hides
 * itself.
 */
using UnityEngine;

public class bgt4_10_ltr_click : MonoBehaviour
{
	
	private GameObject[] ltr = new GameObject[7];
	public static int counter = 0;
	// Use this for initialization
	void Start () {
		// Slots are found by object name, ltr1 to ltr7, in order.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		for(int i = 0; i <= ltr.Length-1;i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}

		// counter is shared, capped at 4 here, and reset to 0 by bgt4_10 on a wrong guess.
		if(counter < 4) 
		{
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
