/*
 * A button that, for four coins, hides the first still-visible tile in ltr_uncheck and disables
 * its collider so it can't be clicked, then saves bgt5_20's reduced coin count to the active
 * profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_20_hint_remove : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;

    public GameObject[] ltr_uncheck = new GameObject[8];
    
    void Start()
    {
    
    }

    void Update()
    {
    }

   void OnMouseDown()
    {
        this.gameObject.renderer.material.mainTexture = clicked;
    }

        void OnMouseUp()
    {
        this.gameObject.renderer.material.mainTexture = unclicked;

        if (bgt5_20.num_coin >= 4)
        {
            for (int stat = 0 ; stat <= ltr_uncheck.Length-1 ; stat++)
            {
                // Hidden tiles are passed over; moving stat to the last index stops after the
                // first hit, so each press removes at most one tile and costs at most 4 coins.
                if (ltr_uncheck[stat].renderer.renderer.enabled == true)
                {
                    ltr_uncheck[stat].renderer.enabled = false;
                    ltr_uncheck[stat].collider.enabled = false;
                    stat = ltr_uncheck.Length-1;
                    
                    dbAccess db = GetComponent<dbAccess>();
                    bgt5_20.num_coin -= 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_20.num_coin +" where profile_id = "+bgt5_20.profile_id+"");         
                    db.CloseDB();
                }
            }
        }
    }
}
