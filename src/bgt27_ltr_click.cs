/*
 * Moves a clicked choice button's letter into the first empty slot among the objects ltr1 to ltr5,
 * then hides and disables the button.
 */
using UnityEngine;

public class bgt27_ltr_click : MonoBehaviour {
	
	private GameObject [] ltr = new GameObject[5];
	public static int counter;
	
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	void Update () {
		
	}
	
	void OnMouseUp(){
		for(int a=0; a<=ltr.Length-1; a++)
		{
			if( ltr[a].renderer.material.name.Substring(0,9) == "empty_box" )
			{
				ltr[a].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				
				// This ends the loop, so only the first empty slot is filled.
				a = ltr.Length-1;
			}
		}
		
		// The counter is capped at 4 and still rises when no slot was empty.
		if(counter < 4)
		counter++;
		
		Debug.Log(counter.ToString());
	}
}
