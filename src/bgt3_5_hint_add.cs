/*
 * Hint button for the six-slot riddle. On release, with at least 4 coins, it fills the first empty
 * slot with that slot's letter from ltr_check and locks the slot. It then spends 4 coins, saves
 * the new total and bumps the shared click counter.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_5_hint_add : MonoBehaviour {

    public Texture clicked, unclicked;

    public GameObject[] ltr = new GameObject[6];
    /// <summary>
    /// ltr_check[x] supplies the letter for slot x; the material is copied by index.
    /// </summary>
    public GameObject[] ltr_check = new GameObject[6];
    public static string[] hint = new string[6];

    void Start () {}

    void Update () {}

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp(){
        gameObject.renderer.material.mainTexture = unclicked;

        if(bgt3_5.num_coin >= 4){
            for(int x=0; x<=ltr.Length-1; x++){
                if(ltr[x].renderer.material.name.Substring(0,9) == "empty_box"){
                    
                    ltr[x].renderer.material = ltr_check[x].renderer.material;
                    // With its collider off, the slot can't be cleared by clicking, and the
                    // wrong-answer reset skips it.
                    ltr[x].collider.enabled = false;
                    // Moves the used letter object to (100, 100, 0).
                    ltr_check[x].transform.position = new Vector3(100, 100, 0);
                    hint[x] = ltr_check[x].gameObject.name;
                    // Setting x to the last index ends the loop after this pass, so one press
                    // fills one slot.
                    x = ltr.Length-1;
                    
                    dbAccess db1 = GetComponent<dbAccess>();
                    
                    bgt3_5.num_coin = bgt3_5.num_coin - 4;
                    
                    db1.OpenDB("bugtong.db");
                    db1.BasicQuery("update player_profile set profile_remain_points = "+ bgt3_5.num_coin + " where profile_id = " + bgt3_5.profile_id + "");
                    db1.CloseDB();
                    
                }
            }
            // Rises whenever coins sufficed, even if no slot was empty.
            bgt3_5_ltr_click.counter++;
        }
    }
}
