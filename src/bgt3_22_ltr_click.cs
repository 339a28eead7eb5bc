using UnityEngine;

/// <summary>
/// A letter choice tile; clicking it places its material into the first empty answer slot.
/// </summary>
public class bgt3_22_ltr_click : MonoBehaviour {
	public static int counter;
	
	private GameObject[] ltr = new GameObject[4];
	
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
	
	void OnMouseUp()
	{
		for(int i = 0; i <= ltr.Length-1; i++)
		{
			if(ltr[i].renderer.material.name.Substring(0,9)=="empty_box")
			{
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				
				// Stops at the first empty slot so one click fills one slot.
				i = 10;
			}
		}
		
		// counter is capped at 4, and still increments when every slot is full.
		if(counter < 4)
			counter++;
		
		Debug.Log (counter);
	}
}
