using UnityEngine;

/// <summary>
/// Letter choice tile: a click moves its letter into the first empty answer slot.
/// </summary>
public class bgt5_4_ltr_click : MonoBehaviour {
	
	private GameObject[] ltr = new GameObject[5];
	public static int counter = 0;
	
	// Use this for initialization
	void Start () {
		// Slots are found by scene object name, so the slots must be named ltr1 to ltr5.
		ltr[0] = GameObject.Find ("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
		void OnMouseUp(){
		
		for(int ctr = 0; ctr <= ltr.Length-1; ctr++){
			// Only the first empty slot takes the letter; with no empty slot the tile stays
			// visible.
			if(ltr[ctr].renderer.material.name.Substring(0, 9) == "empty_box"){
				ltr[ctr].renderer.material = renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				ctr = ltr.Length-1;
				
			}	
		}
		
		// counter is capped at 4 here, while the hint button raises it without a cap.
		if(counter < 4){
			counter++;	
		}
		
		Debug.Log(counter.ToString());
	
		}
}
