/*
 * Places a clicked letter tile into the first empty answer slot by copying the tile's material,
 * then hides the tile and disables its collider. Start finds the nine slots by their names "ltr1"
 * to "ltr9".
 */
using UnityEngine;

public class bgt5_19_ltr_click : MonoBehaviour 
{
	private GameObject[] ltr = new GameObject[9];
	/// <summary>
	/// Static. It is reset to 0 by the scene script on a wrong answer and raised by the hint-add
	/// script.
	/// </summary>
	public static int counter = 0;
	
	void Start() 
	{
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		ltr[5] = GameObject.Find("ltr6");
		ltr[6] = GameObject.Find("ltr7");
		ltr[7] = GameObject.Find("ltr8");
		ltr[8] = GameObject.Find("ltr9");
	}
	
	void Update() 
	{
	}
	
	void OnMouseUp()
	{
		for (int i = 0; i <= ltr.Length - 1; i++)
		{
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box") 
			{
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				i = ltr.Length - 1;
			}
		}
		
		// Increases on each click but stops at 4; clicks when no slot is empty still count.
		if (counter < 4)
		{
			counter = counter + 1;
		}
		
		Debug.Log(counter.ToString());
	}
}
