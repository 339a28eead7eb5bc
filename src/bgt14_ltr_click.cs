/*
 * Placed on each choice button. On release it copies its own material into the leftmost slot still
 * showing "empty_box", hides itself, and counts the press in the shared counter.
 */
using UnityEngine;

public class bgt14_ltr_click : MonoBehaviour {

	public static int counter;

	private GameObject[] ltr 	= new GameObject[6];

	// Use this for initialization
	void Start ()    {
	    
		ltr[0]   		= GameObject.Find("ltr1");
		ltr[1]   		= GameObject.Find("ltr2");
		ltr[2]   		= GameObject.Find("ltr3");
		ltr[3]   		= GameObject.Find("ltr4");
		ltr[4]   		= GameObject.Find("ltr5");
		ltr[5]   		= GameObject.Find("ltr6");
	}
	
	// Update is called once per frame
	void Update () { }

	void OnMouseUp()    { 

		for(int i = 0; i <= ltr.Length - 1; i++)
		{
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") 
			{	
				ltr[i].renderer.material 				=	gameObject.renderer.material;
				gameObject.renderer.enabled  			= 	false;
				gameObject.collider.enabled  			= 	false;
				// Stops the loop after the first empty slot. If no slot is empty, the button stays
				// visible.
				i = (ltr.Length - 1);
			} 
		}

		// counter rises by one per press but never past 4.
		if (counter < 4) 
		{
			counter = counter + 1;
		}
		Debug.Log(counter);	
	}
}
