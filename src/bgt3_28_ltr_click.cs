/*
 * Copies this tile's material into the first of four slots still named "empty_box", then hides and
 * disables the tile; the shared counter rises each click, capped at 4.
 */
using UnityEngine;

public class bgt3_28_ltr_click : MonoBehaviour {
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
		for (int a = 0; a <= ltr.Length-1; a++){
			if (ltr[a].renderer.material.name.Substring(0, 9) =="empty_box"){
				ltr[a].renderer.material =renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				// Jumps the index to the end so only one slot is filled per click.
				a = ltr.Length-1;
			}
		}
		if (counter < 4){
			counter ++;
		}
			Debug.Log(counter.ToString());
	}
}
