using UnityEngine;

/// <summary>
/// Put on each letter choice; a tap places its letter in the first empty answer slot.
/// </summary>
public class bgt5_13_ltr_click : MonoBehaviour {
	
	//this is used for controlling initial to display new choices and counts per bugtong limit
	public static int counter = 0;

	//letters control
	GameObject[] ltr = new GameObject[7];
	
	// Use this for initialization
	void Start () {

		//for letters
		ltr[0] = GameObject.Find("ltr1");
		// Slots are looked up by scene names ltr1 to ltr7, which must exist and be unique.
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp(){
		
		//replace with the text and hide
		//this is node to control the string
		for(int i = 0; i <= ltr.Length-1; i++)
		{
			//if ltr current value is not match to word
			//then replace
			if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
			{
				//replace the renderer texture
				ltr[i].renderer.material = gameObject.renderer.material;
				//remove the choices
				gameObject.renderer.enabled = false;	
				// The choice is hidden even if no slot was empty, so tapping with a full answer
				// drops that letter.
				gameObject.collider.enabled = false;
				//stop the loop
				i = ltr.Length-1;
			}
		}
		
		// Held at a maximum of 4; the main script clears it after a wrong full answer.
		if(counter < 4){
			counter++;
		}
		
		Debug.Log(counter.ToString());
		
	}
	
}
