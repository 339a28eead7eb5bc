using UnityEngine;

/// <summary>
/// Letter choice tile: clicking puts its material into the first empty answer box and hides itself.
/// </summary>
public class bgt2_6_ltr_click : MonoBehaviour
{
    /// <summary>
    /// Answer boxes are found by the scene names ltr1 to ltr9.
    /// </summary>
    private GameObject[] ltr = new GameObject[9];
    public static int counter;

	void Start ()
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
	
	void Update () 
    {
	
	}

    void OnMouseUp()
    {
        for (int ltr_box = 0; ltr_box <= ltr.Length - 1; ltr_box++)
        {
            if (ltr[ltr_box].renderer.material.name.Substring(0, 9) == "empty_box")
            {
                ltr[ltr_box].renderer.material = renderer.material;
                renderer.enabled = false;
                collider.enabled = false;
                ltr_box = ltr.Length - 1;
            }
        }

        // counter is capped at 4.
        if (counter < 4)
            counter++;

        Debug.Log(counter.ToString());
    }
}
