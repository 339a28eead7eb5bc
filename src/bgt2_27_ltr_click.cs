/*
 * A letter choice: a click copies its material into the first empty tile among ltr1 to ltr5, found
 * by name, and hides this tile.
 */
using UnityEngine;

public class bgt2_27_ltr_click : MonoBehaviour {
	
	public static int counter;
	
	private GameObject[] ltr = new GameObject[5];

	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUp()
	{
		for (int x=0; x <= ltr.Length-1; x++)
		{
			if (ltr[x].renderer.material.name.Substring(0, 9) == "empty_box")
			{
				ltr[x].renderer.material = gameObject.renderer.material;
				
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				
				x = ltr.Length-1;
			}
		}
		
		// The counter stops at 4; the wrong-answer reset sets it back to 0.
		if (counter < 4)
		{
			counter++;
		}
		
		Debug.Log(counter.ToString());
	}
}
