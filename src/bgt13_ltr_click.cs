/*
 * Letter choice: on release it copies its own material into the first empty slot among ltr1 to
 * ltr4, hides itself and raises the shared counter, up to 4.
 */
using UnityEngine;

public class bgt13_ltr_click : MonoBehaviour {
	public static int counter;
	private GameObject[] ltr = new GameObject[4];
	
	// Use this for initialization
	void Start () {
		// Slots are looked up by object name, so the scene must contain ltr1 to ltr4.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		
		for (int x = 0; x <= (ltr.Length-1); x++)
		{
			if(ltr[x].renderer.material.name.Substring(0,9)=="empty_box")
			{
				ltr[x].renderer.material = gameObject.renderer.material ;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				x=(ltr.Length-1);
			}
		}
		if(counter<4)
			counter++;
		Debug.Log(counter.ToString());
	}
}
