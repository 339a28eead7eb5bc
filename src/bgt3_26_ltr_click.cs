using UnityEngine;

/// <summary>
/// Same as the four-box tile script, for six answer boxes.
/// </summary>
public class bgt3_26_ltr_click : MonoBehaviour {
		public static int counter;
		GameObject[] ltr = new GameObject[6];

		// Use this for initialization
		void Start () {
				ltr[0] = GameObject.Find("ltr1");
				ltr[1] = GameObject.Find("ltr2");
				ltr[2] = GameObject.Find("ltr3");
				ltr[3] = GameObject.Find("ltr4");
				ltr[4] = GameObject.Find("ltr5");
				ltr[5] = GameObject.Find("ltr6");
		}
	
		// Update is called once per frame
		void Update () {
		
		}

		void OnMouseUp(){
				for (int a = 0; a <= ltr.Length-1; a++){
						// The first nine characters are compared, so every box material name needs
						// at least nine characters.
						if (ltr[a].renderer.material.name.Substring(0, 9) =="empty_box"){
								ltr[a].renderer.material =renderer.material;
								renderer.enabled = false;
								collider.enabled = false;
								a = ltr.Length-1;
						}
				}
				// The counter still stops at 4 although there are six boxes.
				if (counter < 4){
						counter ++;
				}
				Debug.Log(counter.ToString());
		}
}
