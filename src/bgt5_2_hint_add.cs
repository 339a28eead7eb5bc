/*
 * A hint button for the four-letter riddle: for four coins it puts the correct tile into the first
 * empty slot and locks it. It relies on bgt5_2's static coins and profile id and raises
 * bgt5_2_ltr_click's shared counter.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt5_2_hint_add : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;

    /// <summary>
    /// Slots in ltr and correct tiles in ltr_check pair up by index.
    /// </summary>
    public GameObject[] ltr = new GameObject[4];
    public GameObject[] ltr_check = new GameObject[4];

    /// <summary>
    /// Keeps, per slot index, the name of the tile a hint placed.
    /// </summary>
    public static string[] hint = new string[4];
    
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

        // Nothing happens with fewer than 4 coins.
        if (bgt5_2.num_coin >= 4)
        {
            for (int stat = 0 ; stat <= ltr.Length-1 ; stat++)
            {
                if (ltr[stat].renderer.material.name.Substring(0,9) == "empty_box")
                {
                    ltr[stat].renderer.material = ltr_check[stat].renderer.material;
                    // A slot without a collider can't be emptied by a click and is kept by the
                    // wrong-guess reset.
                    ltr[stat].collider.enabled = false;
                    ltr_check[stat].transform.position = new Vector3(100,100,0);
                    hint[stat] = ltr_check[stat].gameObject.name;
                    // The loop stops after this slot, so each press fills one slot and 7 coins
                    // drop to 3.
                    stat = ltr.Length-1;
                    
                    dbAccess db = GetComponent<dbAccess>();
                    bgt5_2.num_coin -= 4;
                    db.OpenDB("bugtong.db");
                    db.BasicQuery("update player_profile set profile_remain_points = "+bgt5_2.num_coin +" where profile_id = "+bgt5_2.profile_id+"");         
                    db.CloseDB();
                }
            }
            
            // Counts every press made with enough coins, even one that found no empty slot.
            bgt5_2_ltr_click.counter += 1;
        }
    }
}
