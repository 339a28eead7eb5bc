/*
 * Button that spends 4 of bgt3_6's coins to hide the first visible object in ltr_uncheck and
 * disable its collider, then saves the new total. No coins are taken when nothing is visible or
 * the balance is below 4.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_6_hint_remove : MonoBehaviour {

    public Texture clicked, unclicked;
    public GameObject[] ltr_uncheck = new GameObject[4];

    void Start () {}

    void Update () {}

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp(){
        gameObject.renderer.material.mainTexture = unclicked;
        
        if(bgt3_6.num_coin >= 4){
            for(int x=0; x<=ltr_uncheck.Length-1; x++){
                if(ltr_uncheck[x].renderer.enabled == true){
                    ltr_uncheck[x].renderer.enabled = false;
                    ltr_uncheck[x].collider.enabled = false;
                    // Stops after one object, so each press removes exactly one.
                    x = ltr_uncheck.Length-1;
                    
                    dbAccess db1 = GetComponent<dbAccess>();
                    
                    bgt3_6.num_coin = bgt3_6.num_coin - 4;
                    
                    db1.OpenDB("bugtong.db");
                    db1.BasicQuery("update player_profile set profile_remain_points = "+ bgt3_6.num_coin + " where profile_id = " + bgt3_6.profile_id + "");
                    db1.CloseDB();
                }
            }
        }
    }
}
