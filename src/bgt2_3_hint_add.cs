/*
 * Spends four coins to put the correct piece into the first empty slot of bgt2_3's six. The piece
 * comes from ltr_check at the same index, the slot's collider is turned off so it cannot be
 * cleared, and the coin total is saved.
 */
using Mono.Data.SqliteClient;
using UnityEngine;
public class bgt2_3_hint_add : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr = new GameObject[6];
	public GameObject[] ltr_check = new GameObject[6];
   

	public static string[] hint = new string[6];

	void Start() {
	    
	}

	void Update() {
	   
	}

	void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
        
		this.gameObject.renderer.material.mainTexture = unclicked;
		// Below 4 coins the click changes nothing except the texture.
		if (bgt2_3.num_coin >= 4){
			for (int a=0; a<=(ltr.Length-1); a++) {
				if ( ltr[a].renderer.material.name.Substring(0,9) == "empty_box"){
					ltr[a].renderer.material = ltr_check[a].renderer.material;
					ltr[a].collider.enabled = false;
					ltr_check[a].transform.position = new Vector3(100, 100, 0);
					hint[a] = ltr_check[a].gameObject.name;
					
					// Forces the loop to stop after this slot, so exactly one hint is bought per
					// click; 7 coins become 3.
					a = ltr.Length-1;
					   
					dbAccess db1 = GetComponent<dbAccess>();

					bgt2_3.num_coin = bgt2_3.num_coin - 4;
                    
					db1.OpenDB("bugtong.db");
					db1.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_3.num_coin + " where profile_id = " + bgt2_3.profile_id + "");
					db1.CloseDB ();
				}
			}
			
			// Raised whenever at least 4 coins were held, whether or not a slot was filled.
			bgt2_3_ltr_click.counter++;
		}
	}
}
