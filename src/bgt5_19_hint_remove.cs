/*
 * Hides the first still-visible tile in ltr_uncheck and disables its collider, for 4 coins. The
 * new balance is written to the active profile. If no tile is visible, nothing is charged.
 */
using UnityEngine;

public class bgt5_19_hint_remove : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck = new GameObject[9];
	
	void Start() 
	{
	}
	
	void Update() 
	{
	}
	
	void OnMouseDown()
	{
		this.gameObject.renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		this.gameObject.renderer.material.mainTexture = unclicked;
		
		if (bgt5_19.num_coin >= 4)
		{
			for (int i = 0; i <= ltr_uncheck.Length - 1; i++)
			{
				if (ltr_uncheck[i].renderer.enabled)
				{
					ltr_uncheck[i].renderer.enabled = false;
					ltr_uncheck[i].collider.enabled = false;
					// Jumping i to the last index stops the loop, so each press removes only one
					// tile.
					i = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5_19.num_coin = bgt5_19.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_19.num_coin + " where profile_id = " + bgt5_19.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}
