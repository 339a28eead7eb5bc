/*
 * Places a clicked letter in the first empty slot among ltr1 to ltr4. It then hides the choice and
 * disables its collider so it cannot be placed twice.
 */
using UnityEngine;

public class bgt2_29_ltr_click : MonoBehaviour {

	public static int counter;

	GameObject[] ltr = new GameObject[4];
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
		for (int i=0;i<=ltr.Length-1;i++)
		{
			if ((ltr[i].renderer.material).name.Substring(0,9)=="empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled=false;
				gameObject.collider.enabled=false;
				i=ltr.Length-1;
			}
		}

		// The counter stops at 4, one per slot; bgt2_29 sets it back to 0 after a wrong answer.
		if (counter<4){
		counter++;}
		Debug.Log(counter);
	}


}
