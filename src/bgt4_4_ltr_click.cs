using UnityEngine;

/// <summary>
/// Letter choice that fills the first empty of five answer boxes with its material.
/// </summary>
public class bgt4_4_ltr_click : MonoBehaviour {
	public static int counter = 0;
	GameObject[] ltr = new GameObject[5];
		
	// Use this for initialization
	void Start () 
	{
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	void OnMouseUp()
	{
		for(int i = 0; i <= ltr.Length - 1; i++)
		{
			// Relies on every box material name having at least 9 characters.
			if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop after filling one box.
				i = ltr.Length - 1;
			}
		}
        // Counter caps at 4.
        if (counter < 4)
        {
            counter++;
        }
		Debug.Log(counter.ToString());
	}
}
