using UnityEngine;

/// <summary>
/// Attached to each letter choice; a tap moves its material into the first empty answer box and
/// hides the choice.
/// </summary>
public class bgt2_11_ltr_click : MonoBehaviour {
	public static int counter;
	/// <summary>
	/// Found by the object names ltr1 to ltr6 in Start, so the scene must use those names.
	/// </summary>
	GameObject[] ltr = new GameObject[6];//answer box
	
	void Start () {
		ltr[0] = GameObject.Find ("ltr1");
		ltr[1] = GameObject.Find ("ltr2");
		ltr[2] = GameObject.Find ("ltr3");
		ltr[3] = GameObject.Find ("ltr4");
		ltr[4] = GameObject.Find ("ltr5");
		ltr[5] = GameObject.Find ("ltr6");

	}
	
	void Update () {
		
	}
	void OnMouseUp(){
		for(int i=0; i <= ltr.Length-1; i++){
			if(ltr[i].renderer.material.name.Substring (0,9) == "empty_box"){
				ltr[i].renderer.material = renderer.material;
				renderer.enabled = false;
				collider.enabled = false;
				
				i = ltr.Length-1;
			}
		}
		
		// counter stays at 4 or below.
		if(counter < 4){
			counter ++;
		}
		
		Debug.Log(counter.ToString() + "");
		
	}
}
