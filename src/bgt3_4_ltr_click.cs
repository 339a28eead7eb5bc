/*
 * Places a clicked letter choice into the first of the nine answer slots, found by name in Start,
 * whose material name begins with empty_box. The slot copies this object's material, and this
 * object is hidden and made unclickable.
 */
using UnityEngine;

public class bgt3_4_ltr_click : MonoBehaviour {

    GameObject[] ltr = new GameObject[9];
    public static int counter;

	/// <summary>
	/// The slots come from the scene names ltr1 to ltr9, so array order follows those names.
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
        ltr[8] = GameObject.Find("ltr9");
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
                // Stops searching once one slot has been filled.
                i=ltr.Length - 1;
            }
        }
        // The shared counter stops at 4 here; bgt3_4 sets it back to 0 after a wrong full board.
        if(counter < 4)
        {
            counter = counter + 1;
        }
        Debug.Log(counter.ToString());
    }
}
