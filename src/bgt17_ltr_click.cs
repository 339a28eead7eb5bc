using UnityEngine;
using System.Data;

public class bgt17_ltr_click : MonoBehaviour {
		
		
		GameObject[] ltr = new GameObject[10];
		public static int counter;
		
		// Use this for initialization
		void Start () {
			ltr[0] = GameObject.Find("ltr1");
			ltr[1] = GameObject.Find("ltr2");
			ltr[2] = GameObject.Find("ltr3");
			ltr[3] = GameObject.Find("ltr4");
			ltr[4] = GameObject.Find("ltr5");
			ltr[5] = GameObject.Find("ltr6");
			ltr[6] = GameObject.Find("ltr7");
			ltr[7] = GameObject.Find("ltr8");
			ltr[8] = GameObject.Find("ltr9");
			ltr[9] = GameObject.Find("ltr10");
		}
		
		// Update is called once per frame
		void Update () {
		}
		
		void OnMouseUp(){
		
			for(int i = 0; i <= ltr.Length - 1; i++) {
				// Fills the first slot whose material name starts with empty_box. Every slot
				// material name must have at least 9 characters.
				if((ltr[i].renderer.material).name.Substring(0,9) == "empty_box") {
					ltr[i].renderer.material = this.gameObject.renderer.material;
					this.gameObject.renderer.enabled = false;
					this.gameObject.collider.enabled = false;
					// Ends the loop so the tapped letter lands in one slot only.
					i = ltr.Length - 1;
				}
			}
			// counter stops at 4.
			if(counter < 4) {
				counter++;
			}
			Debug.Log(counter.ToString());	
	
		}
}
