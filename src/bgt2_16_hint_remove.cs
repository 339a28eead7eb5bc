/*
 * For 4 coins, hides and disables the first still-visible tile in ltr_uncheck and saves the
 * reduced coin count. When every tile is already hidden, nothing is charged.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt2_16_hint_remove : MonoBehaviour {
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		gameObject.renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt2_16.num_coin >= 4){
			for(int x=0; x<=ltr_uncheck.Length-1 ; x++){
				if(ltr_uncheck[x].renderer.enabled==true){
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Moves the index to the end so that each press removes only one tile.
					x = ltr_uncheck.Length-1;
					dbAccess db = GetComponent<dbAccess>();
					bgt2_16.num_coin = bgt2_16.num_coin-4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = "+bgt2_16.num_coin+" where profile_id = "+bgt2_16.profile_id+"");
					db.CloseDB();
				}
			}
		}
	}
}
