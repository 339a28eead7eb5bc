/*
 * Button that, for 4 coins, hides the first still-visible object in ltr_uncheck and turns off its
 * collider so it can't be clicked. It then saves the lower coin total. Nothing is charged if every
 * object is already hidden or fewer than 4 coins remain.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt3_5_hint_remove : MonoBehaviour {

    public Texture clicked, unclicked;
    public GameObject[] ltr_uncheck = new GameObject[6];

    void Start () {}

    void Update () {}

    void OnMouseDown(){
        gameObject.renderer.material.mainTexture = clicked;
    }

    void OnMouseUp(){
        gameObject.renderer.material.mainTexture = unclicked;
        
        if(bgt3_5.num_coin >= 4){
            for(int x=0; x<=ltr_uncheck.Length-1; x++){
                if(ltr_uncheck[x].renderer.enabled == true){
                    ltr_uncheck[x].renderer.enabled = false;
                    ltr_uncheck[x].collider.enabled = false;
                    // Ends the loop after the first hidden object, so each press removes one.
                    x = ltr_uncheck.Length-1;
                    
                    dbAccess db1 = GetComponent<dbAccess>();
                    
                    bgt3_5.num_coin = bgt3_5.num_coin - 4;
                    
                    db1.OpenDB("bugtong.db");
                    db1.BasicQuery("update player_profile set profile_remain_points = "+ bgt3_5.num_coin + " where profile_id = " + bgt3_5.profile_id + "");
                    db1.CloseDB();
                }
            }
        }
    }
}
