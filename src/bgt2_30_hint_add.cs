/*
 * Spends four coins to fill the first empty slot of bgt2_30 with its correct piece. The piece is
 * copied from ltr_check at the same index, the slot is locked by turning its collider off, and the
 * new coin total is written to the profile row.
 */
using Mono.Data.SqliteClient;
using UnityEngine;
public class bgt2_30_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[5];
	public GameObject[] ltr_check = new GameObject[5];
   

	public static string[] hint = new string[5];

	void Start() {
	    
	}

	void Update() {
	   
	}

	void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
        
		this.gameObject.renderer.material.mainTexture = unclicked;
        // Below 4 coins a click only restores the button texture.
        if (bgt2_30.num_coin >= 4)
        {
            for (int a = 0; a <= (ltr.Length - 1); a++)
            {
                if (ltr[a].renderer.material.name.Substring(0, 9) == "empty_box")
                {
                    ltr[a].renderer.material = ltr_check[a].renderer.material;
                    ltr[a].collider.enabled = false;
                    // Moves the matching check object to (100, 100, 0), away from the playing
                    // area.
                    ltr_check[a].transform.position = new Vector3(100, 100, 0);
                    hint[a] = ltr_check[a].gameObject.name;

                    // Setting a to the last index lets the loop's increment end it, so one click
                    // fills one slot; for example 10 coins become 6.
                    a = ltr.Length - 1;

                    dbAccess db1 = GetComponent<dbAccess>();

                    bgt2_30.num_coin = bgt2_30.num_coin - 4;

                    db1.OpenDB("bugtong.db");
                    db1.BasicQuery("update player_profile set profile_remain_points = " + bgt2_30.num_coin + " where profile_id = " + bgt2_30.profile_id + "");
                    db1.CloseDB();
                }
            }

            // Incremented on every click with enough coins, even when no slot was empty.
            bgt2_30_ltr_click.counter++;
        }
	}
}
