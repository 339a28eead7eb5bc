/*
 * Places a clicked letter choice into the first of eight answer slots, found by name in Start,
 * whose material name starts with empty_box. The slot copies the choice's material, and the choice
 * is hidden and made unclickable.
 */
using UnityEngine;

public class bgt3_30_ltr_click : MonoBehaviour {

    GameObject[] ltr = new GameObject[8];
    public static int counter;

	/// <summary>
	/// Slots are looked up by their scene names ltr1 to ltr8, so the array order follows those
	/// names.
	/// </summary>
	void Start () {
        ltr[0] = GameObject.Find("ltr1");
        ltr[1] = GameObject.Find("ltr2");
        ltr[2] = GameObject.Find("ltr3");
        ltr[3] = GameObject.Find("ltr4");
        ltr[4] = GameObject.Find("ltr5");
        ltr[5] = GameObject.Find("ltr6");
        ltr[6] = GameObject.Find("ltr7");
        ltr[7] = GameObject.Find("ltr8");
	}
	
	void Update () {}

    void OnMouseUp()
    {
        for(int i=0;i<=ltr.Length-1;i++)
        {
            if(ltr[i].renderer.material.name.Substring(0,9) == "empty_box")
            {
                ltr[i].renderer.material = gameObject.renderer.material;
                gameObject.renderer.enabled = false;
                gameObject.collider.enabled = false;                
                // Ends the search after the first empty slot is filled.
                i=ltr.Length - 1;
            }
        }
        // The static counter is shared with hint_add; here it stops at 4, though hint_add raises
        // it without that limit.
        if(counter < 4)
        {
            counter = counter + 1;
        }
        Debug.Log(counter.ToString());
    }
}
