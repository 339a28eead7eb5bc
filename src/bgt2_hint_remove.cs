/*
 * Button that removes one choice tile. With at least 4 coins in bgt2.num_coin, a release hides and
 * disables the first visible tile in ltr_uncheck, then takes 4 coins in memory and in the profile
 * row.
 */
using UnityEngine;

public class bgt2_hint_remove : MonoBehaviour 
{
	public Texture clicked;
	public Texture unclicked;
	
	public GameObject[] ltr_uncheck= new GameObject[7];
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseDown () 
	{
		renderer.material.mainTexture = clicked;
	}
	
	void OnMouseUp ()
	{
		renderer.material.mainTexture = unclicked;
		
		if (bgt2.num_coin >= 4)
		{
			for (int x=0;x<=(ltr_uncheck.Length-1);x++)
			{
				if (ltr_uncheck[x].renderer.renderer.enabled == true)
				{
					ltr_uncheck[x].renderer.enabled = false;
					ltr_uncheck[x].collider.enabled = false;
					// Jumping x to the last index stops after one tile. If no tile is visible, no
					// coins are taken.
					x=(ltr_uncheck.Length-1);
					
					dbAccess db = GetComponent<dbAccess>();
					bgt2.num_coin = bgt2.num_coin - 4;
					db.OpenDB("bugtong.db");
					db.BasicQuery("update player_profile set profile_remain_points = " + bgt2.num_coin + " where profile_id = " + bgt2.profile_id + "");
					db.CloseDB();
				}
			}
		}
	}
}
