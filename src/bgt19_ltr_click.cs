/*
 * A letter tile: on release its material goes into the first empty slot among ltr1 to ltr5, found
 * by name in Start. The tile is then hidden and disabled, and the shared counter rises to at most
 * 4.
 */
using UnityEngine;

public class bgt19_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[5];	


	void Start()
	{		
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
	}

	void Update()
	{
	}
	void OnMouseUp()
	{				
		for(int x = 0; x<=ltr.Length-1; x++){
		
			if(ltr[x].renderer.material.name.Substring(0, 9) == "empty_box"){
			
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				
				// Ends the loop after filling one slot.
				x = ltr.Length-1;
			}
		}
		///////////////FOR TUTORIAL
		if(counter < 4)
			counter++;
		
		Debug.Log(counter.ToString());
	}	
}
