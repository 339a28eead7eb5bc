/*
 * A clickable letter tile. On release it copies its own material into the first of the scene slots
 * ltr1 to ltr4 whose material name begins with empty_box, then hides itself and turns off its
 * collider. The static counter counts presses and is capped at 4.
 */
using UnityEngine;

public class bgt30_ltr_click : MonoBehaviour {
	
	public static int counter;
	
	GameObject[] ltr = new GameObject[4];
	
	// Use this for initialization
	void Start () {
		// Slots are found by name once, so the scene must hold objects named exactly ltr1 to ltr4.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp(){
		for(int a=0; a<=ltr.Length-1; a++){
			if(ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
				ltr[a].renderer.material = renderer.material;
				renderer.enabled=false;
				collider.enabled=false;
				// Ending the loop here means only the leftmost empty slot gets the letter.
				a = ltr.Length-1;
			}
		}
		if(counter < 4)
		counter = counter + 1;
		UnityEngine.Debug.Log(counter.ToString());
	}
}
