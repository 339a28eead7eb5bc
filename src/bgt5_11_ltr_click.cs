/*
 * Moves a clicked choice tile into the first empty answer slot, using slots ltr1 to ltr4 found by
 * name at Start.
 */
using UnityEngine;

public class bgt5_11_ltr_click : MonoBehaviour {
GameObject[] ltr = new GameObject[4];
public static int counter;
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
		for (int count = 0; count <= ltr.Length - 1; count++)
		{ 
			// Setting count to the last index ends the loop after the first empty slot; with no
			// empty slot, the tile stays where it is.
			if ((ltr[count].renderer.material).name.Substring(0,9) == "empty_box"){
				ltr[count].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				count = (ltr.Length) - 1;	
			}
		}
// The counter is capped at 4 and reset to 0 by bgt5_11 on a wrong row.
if (counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
