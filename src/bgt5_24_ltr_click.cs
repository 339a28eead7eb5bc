/*
 * Tray tile click. On release the tile's material is copied into the first empty slot among
 * ltr1–ltr5, and the tile is hidden and made unclickable. The shared counter rises by one per
 * click and is capped at 4.
 */
using UnityEngine;


public class bgt5_24_ltr_click : MonoBehaviour {
	public static int counter = 0;
	private GameObject[] ltr = new GameObject[5];

	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	void Update () {

	}
	
	void OnMouseUp (){
		for(int x=0; x <= ltr.Length-1; x++){
            if (ltr[x].renderer.material.name.Substring(0, 9) == "empty_box")
            {
				ltr[x].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop so only one slot is filled per click.
				x = ltr.Length-1;
			}
		}
        if (counter < 4)
        {
            counter += 1;
        }
        Debug.Log(counter.ToString());
	}
}
