/*
 * Remove-letter button for the riddle 8 screen: on release, if the player has at least 4 coins, it
 * hides and disables the first still-visible object in ltr_uncheck. It then charges 4 coins and
 * saves the new balance.
 */
using UnityEngine;

public class bgt8_hint_remove : MonoBehaviour {

    public Texture clicked, unclicked;

    public GameObject[] ltr_uncheck = new GameObject[10];

    void Start() {

    }

    void Update() {

    }
    void OnMouseDown()
    {
        gameObject.renderer.material.mainTexture = clicked;
    }
    void OnMouseUp()
    {
        gameObject.renderer.material.mainTexture = unclicked;
        if (bgt8.num_coin >= 4)
        {
            for (int i = 0; i <= ltr_uncheck.Length - 1; i++)
            {
                // Only visible entries count, so repeated clicks work down the array one object at
                // a time.
                if (ltr_uncheck[i].renderer.enabled)
                {
                    ltr_uncheck[i].renderer.enabled = false;
                    ltr_uncheck[i].collider.enabled = false;

                    // Setting i to the last index ends the loop, so one click removes one object
                    // and costs 4 coins.
                    i = ltr_uncheck.Length - 1;

                    dbAccess ff = GetComponent<dbAccess>();
                    bgt8.num_coin = bgt8.num_coin - 4;
                    
                    //update coins
                    ff.OpenDB("bugtong.db");
                    ff.BasicQuery("update player_profile set profile_remain_points = " + bgt8.num_coin + " where profile_id = " + bgt8.profile_id + "");
                    ff.CloseDB();
                }
            }
        }
    }
}
