using UnityEngine;

/// <summary>
/// On a letter choice: moves this letter into the first empty slot and hides the choice.
/// </summary>
public class bgt3_9_ltr_click : MonoBehaviour {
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

	void OnMouseUp(){
		for(int i = 0; i <= ltr.Length-1; i++){
			if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")	{
				// Copies the material, so the slot's material name carries the letter that bgt3_9
				// reads.
				ltr[i].renderer.material	= gameObject.renderer.material;			
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled	= false;
				i 							= ltr.Length-1;
			}			
		}

		// The counter stops at 4.
		if(counter < 4){
			counter++;
		}
		
		Debug.Log(counter.ToString());
	}
		
}
