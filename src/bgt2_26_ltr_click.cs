/*
 * Letter choice button. On release it copies its own material into the first answer slot whose
 * material name starts with empty_box, then hides itself and turns off its collider. The static
 * counter goes up per release and stops at 4.
 */
using UnityEngine;

public class bgt2_26_ltr_click : MonoBehaviour {
	public static int counter;
	private GameObject[] ltr = new GameObject[7];
	// Use this for initialization
	void Start () {
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
	}
	
	void Update () {
	}
	void OnMouseUp () {
	for (int x=0; x < ltr.Length; x++) {
				if (ltr[x].renderer.material.name.Substring (0, 9) == "empty_box") {
					ltr[x].renderer.material = gameObject.renderer.material;
					gameObject.renderer.enabled = false;
					gameObject.collider.enabled = false;
					x = ltr.Length - 1;
			}
		}
		if(counter < 4){
			counter++;
		}
		Debug.Log(counter.ToString());
	}
}
