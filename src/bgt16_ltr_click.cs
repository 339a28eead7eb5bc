/*
 * Letter choice: a release copies this object's material into the first empty slot among ltr1 to
 * ltr5 and hides the choice; if no slot is empty, the choice stays.
 */
using UnityEngine;

public class bgt16_ltr_click : MonoBehaviour {
	GameObject[] ltr = new GameObject[5];
	public static int counter;

	// Use this for initialization
	void Start () 
	{
		ltr[0] = GameObject.Find ("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnMouseUp()
	{
		for (int i = 0; i <= ltr.Length-1; i++) {
			if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
			{
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				i = ltr.Length-1;
			}
		}

		// counter is static and capped at 4; bgt16 resets it to 0 on a wrong guess.
		if (counter < 4) {
			counter ++;
		}
		Debug.Log (counter.ToString ());
	}
}
