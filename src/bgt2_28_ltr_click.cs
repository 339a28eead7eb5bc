/*
 * Moves a clicked letter choice into the first empty slot among the three found in Start, then
 * hides the choice and switches off its collider.
 */
using UnityEngine;

public class bgt2_28_ltr_click : MonoBehaviour {

	public static int counter;

	GameObject[] ltr = new GameObject[3];
	// Use this for initialization
	void Start () {
	
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()

	{
		for (int i=0;i<=ltr.Length-1;i++)
		{
			// Only the name prefix is compared because renderer.material returns an instance whose
			// name carries an extra suffix.
			if ((ltr[i].renderer.material).name.Substring(0,9)=="empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled=false;
				gameObject.collider.enabled=false;
				// Setting i to the last index ends the loop after this pass, so at most one slot
				// is filled per click.
				i=ltr.Length-1;
			}
		}

		if (counter<4){
		counter++;}
		Debug.Log(counter);
	}


}
