/*
 * Removal button: for 4 coins, hides the first still-visible tile in ltr_uncheck, makes it
 * unclickable and writes the new coin total to the player's profile.
 */
using UnityEngine;

public class bgt5_25_hint_remove : MonoBehaviour
{
	public Texture clicked, unclicked;
	
	/// <summary>
	/// Tiles this button may take away, checked in array order.
	/// </summary>
	public GameObject[] ltr_uncheck = new GameObject[3];
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnMouseDown()
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp()
	{
		renderer.material.mainTexture = unclicked;
		
		if(bgt5_25.num_coin >= 4)
		{
			for(int a = 0 ; a <= ltr_uncheck.Length - 1 ; a++)
			{
				if(ltr_uncheck[a].renderer.renderer.enabled)
				{
					ltr_uncheck[a].renderer.enabled = false;
					ltr_uncheck[a].collider.enabled = false;
					
					// Ends the loop so one tile is removed per click. Once all are hidden, clicks
					// cost nothing.
					a = ltr_uncheck.Length - 1;
					
					dbAccess db = GetComponent<dbAccess>();
					bgt5_25.num_coin -= 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt5_25.num_coin + " where profile_id = " + bgt5_25.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}
