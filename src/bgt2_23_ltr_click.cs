/*
 * Clicking a letter choice moves its material into the first answer slot, among ltr1 to ltr4,
 * whose material name starts with empty_box, then hides the choice and turns off its collider.
 */
using UnityEngine;

public class bgt2_23_ltr_click : MonoBehaviour {

	public static int counter = 0;
	
	GameObject[] ltr = new GameObject[4];
	// Use this for initialization
	void Start () {
		
		// Found once by name, so these objects must exist when Start runs.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
		
	  void OnMouseUp() {
		
		for(int i = 0; i <= ltr.Length-1; i++){
		      if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
		      {
				 ltr[i].renderer.material = gameObject.renderer.material;
		         gameObject.renderer.enabled = false;
		         gameObject.collider.enabled = false;
		         i = ltr.Length-1;
		     }
		 }
		// This path caps counter at 4.
		if(counter< 4)
		{
			counter++;
		}
		Debug.Log(counter);
	 }
}
