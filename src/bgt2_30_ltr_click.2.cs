/*
 * Choice letter tile for bgt2_30. On release, this tile's material is copied into the first of the
 * boxes ltr1 to ltr5 whose material name starts with empty_box, and the tile is then hidden and
 * made unclickable.
 */
using UnityEngine;

public class bgt2_30_ltr_click : MonoBehaviour {
	public static int counter;
	private GameObject[] ltr = new GameObject[5];
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUp()
	{
		for(int count = 0; count <= ltr.Length - 1; count++)
		{
			if(ltr[count].renderer.material.name.Substring(0,9) == "empty_box")
			{
				ltr[count].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Jumping to the last index stops at the first empty box; if no box is empty, the
				// tile stays visible.
				count = ltr.Length - 1;
			}
		}
		// counter still rises on every release, capped at 4.
		if(counter < 4)
			counter++;
		Debug.Log(counter.ToString());
	}
}
