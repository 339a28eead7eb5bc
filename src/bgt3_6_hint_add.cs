/*
 * Hint button for the four-slot riddle. With at least 4 coins, one press fills the first empty
 * slot with the letter at the same index in ltr_check and locks it. It then deducts 4 coins from
 * bgt3_6, saves the total and increments bgt3_6_ltr_click.counter.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_6_hint_add : MonoBehaviour {

    public Texture clicked, unclicked;

    public GameObject[] ltr = new GameObject[4];
    /// <summary>
    /// Index x holds the correct letter for slot x.
    /// </summary>
    public GameObject[] ltr_check = new GameObject[4];
    public static string[] hint = new string[4];

    void Start () {}

    void Update () {}

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp(){
        gameObject.renderer.material.mainTexture = unclicked;

        if(bgt3_6.num_coin >= 4){
            for(int x=0; x<=ltr.Length-1; x++){
                if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
                    
                    ltr[x].renderer.material = ltr_check[x].renderer.material;
                    // The locked slot can't be cleared by clicking and survives the wrong-answer
                    // reset.
                    ltr[x].collider.enabled = false;
                    // Moves the used letter object to (100, 100, 0).
                    ltr_check[x].transform.position = new Vector3(100, 100, 0);
                    hint[x] = ltr_check[x].gameObject.name;
                    // Jumping x to the end stops the loop, so a press fills one slot.
                    x = ltr.Length-1;
                    
                    dbAccess db1 = GetComponent<dbAccess>();
                    
                    bgt3_6.num_coin = bgt3_6.num_coin - 4;
                    
                    db1.OpenDB("bugtong.db");
                    db1.BasicQuery("update player_profile set profile_remain_points = "+ bgt3_6.num_coin + " where profile_id = " + bgt3_6.profile_id + "");
                    db1.CloseDB();
                    
                }
            }
            // Counted whenever coins sufficed, even if all slots were already full.
            bgt3_6_ltr_click.counter++;
        }
    }
}
