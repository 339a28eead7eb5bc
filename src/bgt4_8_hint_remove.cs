/*
 * Spends 4 coins to hide the first still-visible tile in ltr_uncheck and disable its collider so
 * it cannot be placed, then saves the coin count; no coins are charged when no tile is visible.
 */
using UnityEngine;

public class bgt4_8_hint_remove : MonoBehaviour {

	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	
	void Start () {
	
	}
	
	void Update () {
	}

	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		
		if(bgt4_8.num_coin >= 4){
			for(int i = 0 ; i <= (ltr_uncheck.Length - 1) ; i++){
				if(ltr_uncheck[i].renderer.enabled == true){
					ltr_uncheck[i].renderer.enabled = false; 
					ltr_uncheck[i].collider.enabled = false;
					// Jumping i to the last index removes only one tile per click.
					i = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt4_8.num_coin = bgt4_8.num_coin - 4;
					
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " +bgt4_8.num_coin+ " where profile_id = " +bgt4_8.profile_id+ "");
					
					db.CloseDB();
				}
			}
		}
	}
}
