/*
 * Attached to each letter tile: releasing it copies its material into the first empty slot among
 * ltr1 to ltr4, found by name in Start, and hides the tile.
 */
using UnityEngine;

public class bgt5_2_ltr_click : MonoBehaviour {

    public static int counter;

    private GameObject[] ltr = new GameObject[4];
    
    void Start()
    {
        ltr[0] = GameObject.Find("ltr1");        
        ltr[1] = GameObject.Find("ltr2");        
        ltr[2] = GameObject.Find("ltr3");        
        ltr[3] = GameObject.Find("ltr4");        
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
                // The object stays active while hidden, so GameObject.Find can still reach it when
                // a slot is emptied.
                this.gameObject.renderer.enabled = false;
                this.gameObject.collider.enabled = false;
                stat = ltr.Length-1;
            }
        } 
        
        // Capped at 4; incremented even if every slot was full.
        if (counter < 4)
        {
            counter += 1;
        }
        Debug.Log(counter.ToString());

    }
}
