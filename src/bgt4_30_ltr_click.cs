using UnityEngine;

/// <summary>
/// Letter choice that drops its own material into the first empty answer box and hides itself.
/// </summary>
public class bgt4_30_ltr_click : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every choice in the scene and survives scene loads until reset
	/// elsewhere.
	/// </summary>
	public static int counter = 0;
	GameObject[] ltr = new GameObject[6];
		
	// Use this for initialization
	void Start () 
	{
		ltr[0] = GameObject.Find("ltr1");
		ltr[1] = GameObject.Find("ltr2");
		ltr[2] = GameObject.Find("ltr3");
		ltr[3] = GameObject.Find("ltr4");
		ltr[4] = GameObject.Find("ltr5");
        ltr[5] = GameObject.Find("ltr6");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	void OnMouseUp()
	{
		for(int i = 0; i <= ltr.Length - 1; i++)
		{
			// Empty boxes are found by the first 9 characters of the material name, so every
			// material name must be at least that long.
			if(ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
			{
				ltr[i].renderer.material = gameObject.renderer.material;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				// Ends the loop so one click fills only one box.
				i = ltr.Length - 1;
			}
		}
        // The count stops at 4.
        if (counter < 4)
        {
            counter++;
        }
		Debug.Log(counter.ToString());
	}
}
