/*
 * Attached to each letter tile: on release it copies its letter into the first empty answer slot
 * and hides itself. Start finds the slots by the names ltr1 to ltr8, so those objects must exist
 * under exactly those names.
 */
using UnityEngine;

public class bgt5_20_ltr_click : MonoBehaviour {

    public static int counter;

    private GameObject[] ltr = new GameObject[8];
    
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
    }

    void Update()
    {      
    }

        void OnMouseUp()
    {
        for (int stat = 0 ; stat <= ltr.Length-1 ; stat++)
        {
            if (ltr[stat].renderer.material.name.Substring(0,9) == "empty_box")
            {
                ltr[stat].renderer.material = this.gameObject.renderer.material;
                // The renderer and collider are turned off but the object stays active, so
                // GameObject.Find in the retrieve script still finds it.
                this.gameObject.renderer.enabled = false;
                this.gameObject.collider.enabled = false;
                // Ends the loop after the first empty slot; if none is empty, the tile stays where
                // it is.
                stat = ltr.Length-1;
            }
        } 
        
        // The counter stops at 4 and rises even when no slot was empty.
        if (counter < 4)
        {
            counter += 1;
        }
        Debug.Log(counter.ToString());

    }
}
