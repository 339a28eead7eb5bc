/*
 * A hint button for the eight-letter riddle: for four coins it puts the correct tile into the
 * first empty slot and locks it. It uses bgt5_20's static coins and profile id and raises
 * bgt5_20_ltr_click's shared counter.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_20_hint_add : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;

    /// <summary>
    /// ltr are the answer slots and ltr_check the correct tiles, matched index by index.
    /// </summary>
    public GameObject[] ltr = new GameObject[8];
    public GameObject[] ltr_check = new GameObject[8];

    /// <summary>
    /// Stores, per slot index, the name of the tile a hint put there.
    /// </summary>
    public static string[] hint = new string[8];
    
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

        // With fewer than 4 coins the press does nothing.
        if (bgt5_20.num_coin >= 4)
        {
            for (int stat = 0 ; stat <= ltr.Length-1 ; stat++)
            {
                if (ltr[stat].renderer.material.name.Substring(0,9) == "empty_box")
                {
                    ltr[stat].renderer.material = ltr_check[stat].renderer.material;
                    // With its collider off the slot can't be clicked empty and is skipped by the
                    // wrong-guess reset.
                    ltr[stat].collider.enabled = false;
                    ltr_check[stat].transform.position = new Vector3(100,100,0);
                    hint[stat] = ltr_check[stat].gameObject.name;
                    // Moving stat to the last index ends the loop, so one press fills one slot; 10
                    // coins become 6.
                    stat = ltr.Length-1;
                    
                    dbAccess db = GetComponent<dbAccess>();
                    bgt5_20.num_coin -= 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_20.num_coin +" where profile_id = "+bgt5_20.profile_id+"");         
                    db.CloseDB();
                }
            }
            
            // Raised on every press with enough coins, even when no slot was empty.
            bgt5_20_ltr_click.counter += 1;
        }
    }
}
