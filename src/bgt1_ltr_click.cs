/*
 * A letter choice tile. On release it copies its material into the first slot whose material name
 * starts with "empty_box", then hides itself and disables its collider.
 */
using UnityEngine;

public class bgt1_ltr_click : MonoBehaviour
{
    GameObject[] ltr = new GameObject[4];
    public static int counter;

    // Use this for initialization
    void Start()
    {
        ltr[0] = GameObject.Find("ltr1");
        ltr[1] = GameObject.Find("ltr2");
        ltr[2] = GameObject.Find("ltr3");
        ltr[3] = GameObject.Find("ltr4");
    }

    // Update is called once per frame
    void Update()
    {

    }
	
	void OnMouseUp()
	{
        for (int i = 0; i <= ltr.Length-1; i++)
        {
            if (ltr[i].renderer.material.name.Substring(0, 9) == "empty_box")
            {
                ltr[i].renderer.material = this.gameObject.renderer.material;
                this.gameObject.renderer.enabled = false;
                this.gameObject.collider.enabled = false;
                // Setting i past the last index ends the loop, so only one slot is filled.
                i = ltr.Length;
            }
        }

        // The counter stops at 4, one per slot; bgt1 resets it to 0 after a wrong answer.
        if (counter < 4)
        {
            counter = counter + 1;
        }

        Debug.Log(counter.ToString());
	}
}
