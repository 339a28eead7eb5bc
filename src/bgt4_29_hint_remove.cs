/*
 * Sells a hint for 4 coins: hides and disables the first still-visible choice in ltr_uncheck,
 * deducts 4 from bgt4_29's shared coin count and writes it to the profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient; 

public class bgt4_29_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[10];

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown(){
		renderer.material.mainTexture = clicked;
	}
	void OnMouseUp(){
		renderer.material.mainTexture = unclicked;
		if(bgt4_29.num_coin >= 4)
		{
			for (int i = 0; i <= (ltr_uncheck.Length-1); i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Moving i to the last index ends the loop, so each press removes one choice;
					// if none is visible, no coins are spent.
					i = (ltr_uncheck.Length-1);
					
					dbAccess dataSource = (dbAccess) GetComponent(typeof(dbAccess));
					dataSource.OpenDB("bugtong.db");
					
					bgt4_29.num_coin = bgt4_29.num_coin-4;
					
					dataSource.BasicQuery("update player_profile set profile_remain_points = " +bgt4_29.num_coin+ " where profile_id = "+bgt4_29.profile_id+"");
					
					dataSource.CloseDB();
				}
			}
		}
	}
}
