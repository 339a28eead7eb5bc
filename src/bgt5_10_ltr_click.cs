using UnityEngine;

/// <summary>
/// A letter choice; clicking it moves its letter into the first empty box and hides the choice.
/// </summary>
public class bgt5_10_ltr_click : MonoBehaviour {
	public static int counter = 0;
	private GameObject[] ltr = new GameObject[5];

	void Start()
		{
		// The boxes are found by their scene names ltr1 to ltr5, so those objects must stay named
		// like that.
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
		}
	void Update()
		{
	
		}
	void OnMouseUp ()
		{
		//Pagkaclick na yun letra merong ipapaalam sa word_card yun letra na yun.
		//Para ito yung pag click sa letra
		for (int i = 0; i <= ltr.Length-1; i++)
			{
			if (ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
				{
				ltr[i].renderer.material = this.gameObject.renderer.material;
				this.gameObject.renderer.enabled = false;
				this.gameObject.collider.enabled = false;
				i = ltr.Length-1;
				}
			}
		// Only the increment depends on the if; the Debug.Log runs every time.
		if(counter < 4)
			counter++;
			Debug.Log (counter.ToString());
		}

	}
