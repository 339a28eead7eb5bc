/*
 * Spends four coins to hide the first visible piece in ltr_uncheck and turn off its collider, so
 * that piece can no longer be placed, then writes the new coin total to the active profile.
 */
using Mono.Data.SqliteClient;
using UnityEngine;
public class bgt2_3_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;

	public GameObject[] ltr_uncheck = new GameObject[6];
    

	void Start() {
	    
	}

	void Update() {
	   
	}

	void OnMouseDown() {
		this.gameObject.renderer.material.mainTexture = clicked;
	}

	void OnMouseUp() {
        
		this.gameObject.renderer.material.mainTexture = unclicked;
		if (bgt2_3.num_coin >= 4){
			for (int a=0; a<=(ltr_uncheck.Length-1); a++) {
				if ( ltr_uncheck[a].renderer.enabled == true){				
					ltr_uncheck[a].renderer.enabled = false;
					ltr_uncheck[a].collider.enabled = false;
					
					// Stops after one piece; if none is visible, no coins are taken.
					a = ltr_uncheck.Length-1;
					
					dbAccess db1 = GetComponent<dbAccess>();

					bgt2_3.num_coin = bgt2_3.num_coin - 4;
                   
					db1.OpenDB("bugtong.db");
					db1.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_3.num_coin + " where profile_id = " + bgt2_3.profile_id + "");
					db1.CloseDB ();
				}
			}
		}
	}
}
