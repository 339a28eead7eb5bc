/*
 * Hint button that, for 4 coins, hides and disables the first still-visible tile in ltr_uncheck
 * and saves the reduced coin total; below 4 coins nothing happens.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt3_20_hint_remove : MonoBehaviour {
	
	public Texture clicked, unclicked;
	public GameObject[] ltr_uncheck = new GameObject[4];
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		if(bgt3_20.num_coin >= 4)
		{
			for(int i = 0; i <= ltr_uncheck.Length-1; i++)
			{
				if(ltr_uncheck[i].renderer.renderer.enabled)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Setting i to the last index ends the loop, so only one tile is removed per
					// click.
					i = ltr_uncheck.Length-1;
					dbAccess db  = GetComponent<dbAccess>();
					bgt3_20.num_coin = bgt3_20.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt3_20.num_coin + " where profile_id = " + bgt3_20.profile_id + "" );
					db.CloseDB();
				}
			}
		}
	}
}
