/*
 * Spends 4 coins to hide and disable the first visible decoy among the three in ltr_uncheck, then
 * stores the new balance in player_profile. Nothing is charged once all three are hidden.
 */
using UnityEngine;

public class bgt2_12_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked;	
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	void Start () {
		
	}
	
	void Update () {
	}
	
	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if(bgt2_12.num_coin >= 4){
			for(int i=0; i <= ltr_uncheck.Length-1; i++){
				if(ltr_uncheck[i].renderer.enabled){					
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Setting i to the last index ends the loop after this tile, so each press
					// removes at most one decoy.
					i = ltr_uncheck.Length-1;
					
					dbAccess db = GetComponent<dbAccess>();
					// The balance is lowered before the UPDATE builds its SQL; for example, 6
					// coins become 2.
					bgt2_12.num_coin -= 4;
					db.OpenDB("bugtong.db");		
					db.BasicQuery ("update player_profile set profile_remain_points = " + bgt2_12.num_coin + " where profile_id = " + bgt2_12.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}
