/*
 * Each letter choice, on release, copies its material into the first empty box among ltr1 to ltr4
 * and then hides and disables itself, so the box's material name now starts with this letter.
 */
using UnityEngine;

public class bgt3_13_ltr_click : MonoBehaviour {
	public static int counter;
	GameObject[] ltr = new GameObject[4];
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp(){
		for(int x = 0 ; x <= ltr.Length - 1; x++) {
			if(ltr[x].renderer.material.name.Substring(0, 9) == "empty_box"){
				ltr[x].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
		
				x = ltr.Length - 1;
			}
		}

            // Counts placed letters, capped at 4, one per box.
            if(counter < 4){
                counter += 1;
            }
		Debug.Log(counter);
	}
}
