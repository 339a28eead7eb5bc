/*
 * Letter choice click: moves this choice's material into the first empty slot among objects named
 * ltr1 to ltr6 and hides the choice. A shared counter counts clicks up to 4.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_5_ltr_click : MonoBehaviour {

    public static int counter;
    private GameObject[] ltr = new GameObject[6];

    void Start () {
        ltr[0] = GameObject.Find("ltr1");
        ltr[1] = GameObject.Find("ltr2");
        ltr[2] = GameObject.Find("ltr3");
        ltr[3] = GameObject.Find("ltr4");
        ltr[4] = GameObject.Find("ltr5");
        ltr[5] = GameObject.Find("ltr6");
    }

    void Update () {}

    void OnMouseUp(){
        for(int x=0; x<=ltr.Length-1; x++){
            if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
                ltr[x].renderer.material = gameObject.renderer.material;
                gameObject.renderer.enabled = false;
                gameObject.collider.enabled = false;
                // One slot per click. If every slot is full, the choice stays visible.
                x = ltr.Length-1;
            }
        }

        // Stops at 4. bgt3_5 sets it back to 0 on a wrong guess.
        if(counter < 4){
            counter++;
        }

        Debug.Log(counter); 
    }
}
