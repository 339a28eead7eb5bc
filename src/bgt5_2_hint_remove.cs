/*
 * For four coins, hides the first still-visible tile in ltr_uncheck and disables its collider,
 * then saves bgt5_2's lowered coin count to the active profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_2_hint_remove : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;

    public GameObject[] ltr_uncheck = new GameObject[4];
    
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

        if (bgt5_2.num_coin >= 4)
        {
            for (int stat = 0 ; stat <= ltr_uncheck.Length-1 ; stat++)
            {
                // Already-hidden tiles are skipped; moving stat to the last index means one tile
                // and at most 4 coins per press.
                if (ltr_uncheck[stat].renderer.renderer.enabled == true)
                {
                    ltr_uncheck[stat].renderer.enabled = false;
                    ltr_uncheck[stat].collider.enabled = false;
                    stat = ltr_uncheck.Length-1;
                    
                    dbAccess db = GetComponent<dbAccess>();
                    bgt5_2.num_coin -= 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_2.num_coin +" where profile_id = "+bgt5_2.profile_id+"");         
                    db.CloseDB();
                }
            }
        }
    }
}
