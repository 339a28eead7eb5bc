/*
 * Removes one wrong letter when the button is released and the player holds at least 4 coins. It
 * hides the first still-visible tile in ltr_uncheck and disables its collider so it can't be
 * clicked. It then charges 4 coins in memory and in player_profile.
 */
using UnityEngine;
using Mono.Data.SqliteClient;

public class bgt4_17_hint_remove : MonoBehaviour {

    public Texture clicked;
    public Texture unclicked;
	public GameObject[] ltr_uncheck = new GameObject[6];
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
	
		if(bgt4_17.num_coin >= 4)
		{
			for(int i=0; i<=ltr_uncheck.Length-1; i++)
			{
				// A tile that is already hidden is skipped, so repeated presses work through the
				// list in order.
				if(ltr_uncheck[i].renderer.renderer.enabled == true)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Ends the loop after this tile, so one press hides one tile and costs 4
					// coins; if none are visible, nothing is charged.
					i = ltr_uncheck.Length-1;
					
					dbAccess manager = GetComponent<dbAccess>();
					
					bgt4_17.num_coin = bgt4_17.num_coin - 4;
					//update statement
					manager.OpenDB("bugtong.db");
					
					manager.BasicQuery("update player_profile set profile_remain_points = "+bgt4_17.num_coin+" where profile_id = "+bgt4_17.profile_id+"");
					
					manager.CloseDB();
				}
			}
		}
	}
}
