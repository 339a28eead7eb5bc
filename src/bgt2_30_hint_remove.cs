/*
 * Hint button for the bgt2_30 puzzle. Pressing shows the clicked texture. Releasing with at least
 * four coins hides the first still-visible decoy tile in ltr_uncheck, disables its collider,
 * subtracts four coins and writes the new balance to the player's profile row.
 */
using UnityEngine;

public class bgt2_30_hint_remove : MonoBehaviour {
	public Texture clicked;
	public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[3];
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown()
	{
		gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		gameObject.renderer.material.mainTexture = unclicked;
		if(bgt2_30.num_coin >= 4)
		{
			// Setting count to the last index ends the loop after the first visible tile, so one
			// press removes one tile and charges four coins once; with no visible tile nothing is
			// charged.
			for(int count = 0; count <= ltr_uncheck.Length - 1; count++)
			{
				if(ltr_uncheck[count].renderer.renderer.enabled == true)
				{
					ltr_uncheck[count].renderer.enabled = false;
					ltr_uncheck[count].collider.enabled = false;
					count = ltr_uncheck.Length - 1;
					//======Update Coin==========
					dbAccess dba = (dbAccess) gameObject.GetComponent("dbAccess");
					bgt2_30.num_coin = bgt2_30.num_coin - 4;
					dba.OpenDB("bugtong.db");
					dba.BasicQuery("update player_profile set profile_remain_points = " + bgt2_30.num_coin + " where profile_id = " + bgt2_30.profile_id);
					dba.CloseDB();
				}
			}
		}
	}
}
